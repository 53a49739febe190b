using System;
using System.Data.Entity.Core.Objects;

namespace FrsPlugin
{
    /// <summary>
    /// Object context over FrsPlugin's key table in the face recognition database; the model is the
    /// FaceModel.csdl/ssdl/msl resources of this assembly.
    /// </summary>
    public class FaceModelEntities : ObjectContext
    {
        /// <summary>
        /// The data layer's context registers the database provider, once per process, before either
        /// model is used.
        /// </summary>
        static FaceModelEntities()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Drarerex.FaceRecognition.DataBase.EF.FaceModelContainer).TypeHandle);
        }

        public FaceModelEntities(string connectionString)
            : base(connectionString, "FaceModelEntities")
        {
        }

        private ObjectSet<FrsLink> _frsLink;

        public ObjectSet<FrsLink> FrsLink
        {
            get
            {
                if (_frsLink == null)
                {
                    _frsLink = base.CreateObjectSet<FrsLink>("FrsLink");
                }
                return _frsLink;
            }
        }

        public void AddToFrsLink(FrsLink frsLink)
        {
            base.AddObject("FrsLink", frsLink);
        }
    }

    /// <summary>
    /// One FRS key (external_id) of a server's store and the host record id (internal_id) it was
    /// issued for.
    /// </summary>
    public class FrsLink
    {
        public Guid server_id { get; set; }
        public long external_id { get; set; }
        public Guid? internal_id { get; set; }
        public DateTime timestamp { get; set; }
    }
}
