/*
 * Cleans the database at day depth using the integer parameter, and completes with that same
 * integer.
 */
using System;
using Recognition.DataBase.Interface;

namespace RecognitionServer.Job
{
	class DBCleanJob : AbstractJob<Int32, Int32>
	{
		private IRecognitionDataBase _db;

		public DBCleanJob(IRecognitionDataBase db)
		{
			_db = db;
		}

		public override void Run()
		{
			_db.Clean(Param, EDeepFlag.Day);
			Complete(Param);
		}
	}
}
