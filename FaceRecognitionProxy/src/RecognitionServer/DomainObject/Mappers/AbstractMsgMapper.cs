/*
 * Builds domain objects from core messages in two steps: a subclass's DoLoad creates the object
 * with its type-specific fields, then Load fills id, name, DrarerexId and parent guid from
 * parameters every type shares.
 */
using DRAREREX.Misc;

namespace RecognitionServer.DomainObject.Mappers {
    public abstract class AbstractMsgMapper<T> where T : DrarerexBaseObject {
        private const string DRAREREX_ID_PARAM = "id";
        private const string DRAREREX_NAME_PARAM = "name";
        private const string GUID_ID_PARAM = "guid";
        private const string PARENT_GUID = "parent_guid";

        protected abstract T DoLoad(Msg msg);

        /// <summary>
        /// A failing parameter read is only traced, and the partly filled object is still returned;
        /// a bad "guid" leaves Name, DrarerexId and ParentId at their defaults.
        /// </summary>
        public T Load(Msg msg) {
            T rez = DoLoad(msg);
            try {
                rez.Id = msg.GetParamAsGuid(GUID_ID_PARAM);
                rez.Name = msg.GetParam(DRAREREX_NAME_PARAM);
                rez.DrarerexId = msg.GetParam(DRAREREX_ID_PARAM);
                rez.ParentId = msg.GetParamAsGuid(PARENT_GUID);
            } catch (System.Exception ex) {
                System.Diagnostics.Trace.Write(ex.Message);
            }
            return rez;
        }
    }

    public class CamMsgMapper : AbstractMsgMapper<CamDrarerexBaseObject> {
        private const string IP_PARAM = "core_ip_address";

        protected override CamDrarerexBaseObject DoLoad(Msg msg) {
            CamDrarerexBaseObject rez = new CamDrarerexBaseObject {
                Ip = msg.GetParam(IP_PARAM)
            };

            return rez;
        }
    }

    public class FaceCaptureMsgMapper : AbstractMsgMapper<FaceCaptureDrarerexBase> {
        /// <summary>
        /// Capture objects always get this fixed plugin name; it is not read from the message.
        /// </summary>
        private const string PLUGIN_DLL = "VideoConnectorIntellect.dll";

        protected override FaceCaptureDrarerexBase DoLoad(Msg msg) {
            return new FaceCaptureDrarerexBase {
                PluginDll = PLUGIN_DLL
            };
        }
    }
}
