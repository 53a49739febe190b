/*
 * Searches the match list table with criteria built from the parameter and completes with the
 * table's result.
 */
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using DRAREREX.Misc.Array;
using Recognition.DataBase.Interface;
using RecognitionServer.Facade;
using RecognitionServer.Helpers;

namespace RecognitionServer.Job
{
	/// <summary>
	/// Задание на поиск
	/// </summary>
	internal class DBSearchJob : AbstractJob<IGetCriteria, DataResult<ProtocolData>>
	{

		#region Constructors
		
		public DBSearchJob(IMatchListTable table)
		{
			_table = ParameterHelper.CheckNull(table);
		}
		#endregion


		#region Private members
		
		private IMatchListTable _table;
		
		#endregion



		public override void Run()
		{
			var results = _table.Get(Param.GetCriteria());
			// Only Items is replaced, converted to ProtocolData, so the rest of the table's result
			// is returned as it came.
			results.Items = results.Items.ConvertAll(StructHelper.GetProtocolData);
			Complete(results);
		}
	}
}
