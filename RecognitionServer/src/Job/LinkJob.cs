/*
 * Runs two jobs in sequence as one. The link's parameter goes to the first job, its result goes to
 * the second, and the second's result completes the link.
 */
using DRAREREX.Misc;

namespace RecognitionServer.Job
{
	/// <summary>
	/// Последовательное соединение двух заданий: результат первого передается второму.
	/// </summary>
	internal class LinkJob<TInput, TMid, TResult> : AbstractJob<TInput, TResult>
	{
		#region Constructors
		
		public LinkJob(AbstractJob<TInput, TMid> jobFirst, AbstractJob<TMid, TResult> jobSecond)
		{
			_jobFirst = ParameterHelper.CheckNull(jobFirst);
			_jobSecond = ParameterHelper.CheckNull(jobSecond);
		}
		#endregion

		public override void Run()
		{
			StartInternal(_jobFirst, Param, onFirstJobComplete);
		}

		#region Private members
		
		private AbstractJob<TInput, TMid> _jobFirst;
		private AbstractJob<TMid, TResult> _jobSecond;
		
		#endregion


		#region Event handlers
		
		private void onFirstJobComplete(object sender, ContainingEventArgs<TMid> e)
		{
			// Passing Complete as the handler makes the second job's completion finish this link
			// with its data.
			StartInternal(_jobSecond, e.Data, Complete);
		}
		#endregion
	}

}
