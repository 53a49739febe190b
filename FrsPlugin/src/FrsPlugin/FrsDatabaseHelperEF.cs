/*
 * Keeps, in an Entity Framework table, links between internal Guids and sequential uint keys for
 * one server, with every row scoped by Id as its server_id. Each operation runs inside useContext,
 * which opens a fresh context, runs the action, saves changes and writes any exception message to
 * Trace instead of throwing. GetNew issues the key after the one on the newest row and RemoveFirst
 * deletes the oldest row, so the rows behave as a timestamp-ordered queue. Failures show up only
 * as default results: false, Guid.Empty, 0, or IsEmpty reporting true.
 */
using System;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Diagnostics;
using DRAREREX.Misc.Enumerable;
using FrsPlugin;

namespace FrsPlugin
{
    class FrsDatabaseHelperEF : IFrsDatabaseHelper
    {
        /// <summary>
        /// Every query filters on server_id equal to this value, and CurrentDatabaseName embeds it.
        /// </summary>
        public Guid Id
        {
            get;
            set;
        }

        // Сама строка подключения с параметрами
        protected string ConnectionString
        {
            get;
            set;
        }

        private string DATABASENAME = "FrsDatabase";

        /// <summary>
        /// Entity Framework model resources (conceptual, storage and mapping) that the constructor
        /// combines with the base connection string.
        /// </summary>
        public const string METADATA = @"res://*/FaceModel.csdl|res://*/FaceModel.ssdl|res://*/FaceModel.msl";

        public FrsDatabaseHelperEF()
        {
            ConnectionString = DRAREREX.Misc.Singleton<Drarerex.FaceRecognition.DataBase.FaceRecognitionConnectionString>.Instance.GetCustomConnectionString(FaceRecognitionProxy.FaceConnectionString.ConnectionString, METADATA);
        }

        public string CurrentDatabaseName
        {
            get
            {
                // For example "FrsDatabase_" followed by Id in Guid's default dashed form.
                return string.Format(@"{0}_{1}", DATABASENAME, this.Id);
            }
        }

        #region IDbHelper Members

        /// <summary>
        /// SaveChanges runs only if the action returns normally, so an action that throws saves
        /// none of the changes it queued.
        /// </summary>
        private void useContext(Action<FaceModelEntities> action)
        {
            try
            {
                using (var context = new FaceModelEntities(ConnectionString))
                {
                    action(context);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        public uint GetNew(Guid id, DateTime datetime)
        {
            // Stays 1 when the lookup below throws, as Max does when this server has no rows yet,
            // so the first key issued is 1.
            uint newId = 1;
            useContext(context =>
            {
                try
                {
                    DateTime maxTimeStamp = context.FrsLink.Where(t => t.server_id == this.Id).Max(t => t.timestamp);
                    var res = context.FrsLink.Where(t => t.server_id == this.Id && t.timestamp == maxTimeStamp).Select(t => t.external_id).FirstOrDefault();
                    // The next key follows the newest row's key, e.g. newest 7 gives 8; once the
                    // incremented value exceeds 0xFFFFFFFF it restarts at 1.
                    res++;
		    if (res > 0xFFFFFFFF)
		    {
			res = 1;
		    }
                    newId = (uint)res;
                }
                catch (Exception)
                {
                }

                // The row is added even when the lookup failed, and it is saved by useContext
                // after this lambda returns.
                FrsLink newValue = new FrsLink { server_id = this.Id, external_id = newId, internal_id = id, timestamp = datetime };
                context.AddToFrsLink(newValue);
            });

            return newId;
        }

        public bool GetKey(uint frsKey, out Guid guid)
        {
            var guidLocal = Guid.Empty;

            useContext(context =>
                {
                    // First throws when no row has this key; useContext swallows that, guidLocal
                    // stays Guid.Empty and the method returns false.
                    var res = context.FrsLink.Where(t => t.server_id == this.Id && t.external_id == frsKey).First();
                    guidLocal = (Guid)res.internal_id;
                });
            guid = guidLocal;
            return guid != Guid.Empty;
        }

        public void Clear()
        {
            useContext(context => 
            {
                var query = context.FrsLink.Where(t => t.server_id == this.Id);
                // Each matching row is only marked deleted here; the rows are removed when
                // useContext calls SaveChanges.
                query.ForEach(t => context.DeleteObject(t));
            });
        }

        #endregion

        public uint RemoveFirst()
        {
            uint externalKey = 0;
            useContext(context => 
                {
                    // The row with the oldest timestamp goes first, and if several share it, First
                    // picks one of them. With no rows the exception is swallowed and 0 is
                    // returned.
                    DateTime minTimeStamp = context.FrsLink.Where(o => o.server_id == this.Id).Min(t => t.timestamp);
                    var frsKeyValue = context.FrsLink.Where(t => t.timestamp == minTimeStamp && t.server_id == this.Id).First();
                    externalKey = (uint)frsKeyValue.external_id;
                    context.DeleteObject(frsKeyValue);
                });
            return externalKey;
        }

        public bool IsEmpty()
        {
            int count = 0;
            useContext(context => 
            {
                // If the count query throws, count stays 0 and the method reports the table as
                // empty.
                count = context.FrsLink.Where(o => o.server_id == this.Id).Count();
            });

            return (count == 0);
        }
    }
}
