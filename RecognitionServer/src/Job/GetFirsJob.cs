/*
 * Reads one batch of comparison firs from the match list table for the given criteria and
 * completes with them.
 */
using System;
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using Recognition.DataBase.Interface;

namespace RecognitionServer.Job
{
	/// <summary>
	/// Задание на получение фир для сравнения
	/// </summary>
	internal class GetFirsJob : AbstractJob<Criteria, DataResult<FirData>>
	{

		#region Constructors
		
		public GetFirsJob(IMatchListTable table)
		{
			_table = ParameterHelper.CheckNull(table);
		}

		#endregion

		#region Private members
		
		private IMatchListTable _table;
		
		#endregion

		public override void Run()
		{
			DataResult<FirData> result = null;

			// WatchOperation times the read under the label and item count returned by the lambda.
			// Because the lambda fills result, Complete runs after the read.
			Server.WatchOperation(() =>
				{
					result = _table.GetItemsCompare(Param);
					return new Tuple<string, int>("DB.GetItemsCompare", result.Items.Length);
				});
			Complete(result);
		}
		
	}
}
