using System;

namespace RecognitionServer.Job
{
	/// <summary>
	/// Служит для обозначения результата сабджоба
	/// </summary>
	internal class JobResultArgs : EventArgs
	{
		#region Properties
		
		/// <summary>
		/// error не пуст только если результат завершения джоба - фейл
		/// </summary>
		public Boolean IsError {
			// True exactly when an exception was passed to the constructor.
			get { return _error != null; }
		}

		/// <summary>
		/// error не пуст только если результат завершения джоба - фейл
		/// </summary>
		public Exception Error {
			get { return _error; }
		}

		public DateTime CompletionTime {
			get {
				return _time; }
		}
		#endregion

		#region Constructors
		
		public JobResultArgs(Exception error)
		{
			_error = error;
		}

		public JobResultArgs() {}


		#endregion



		#region Private members
		
		private Exception _error = null;
		/// <summary>
		/// Taken in UTC when these args are created. JobManager subtracts StartTime from it to get
		/// execution time.
		/// </summary>
		private DateTime _time = DateTime.UtcNow;
		#endregion

	}
}
