/*
 * Removes the entry with the given id from the match list table and completes with that same id.
 */
using System;
using Recognition.DataBase.Interface;

namespace RecognitionServer.Job
{
	/// <summary>
	/// задание на удаление фиры из БД
	/// </summary>
	internal class RemoveProtocolJob : AbstractJob<Guid, Guid>
	{
		#region Constructors
		
		public RemoveProtocolJob(IMatchListTable db)
		{
			_db = DRAREREX.Misc.ParameterHelper.CheckNull(db);
		}
		#endregion

		public override void Run()
		{
			_db.Remove(Param);
			Complete(Param);
		}
		#region Private members
		
		private IMatchListTable _db;
		#endregion

	}
}
