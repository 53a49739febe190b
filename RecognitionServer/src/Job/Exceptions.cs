using System;
using Recognition.Process.Interface;

namespace RecognitionServer.Job
{
	/// <summary>
	/// ошибка при добавлении субджоба.
	/// внутреннее исключение является ошибкой субджоба, но в алгоритме вложения это незначимо
	/// </summary>
	internal class ChildFailedException : Exception
	{
		/// <summary>
		/// {0} is filled with the child job's ToString.
		/// </summary>
		private const string MESSAGE = "Child job failed ({0})";
		public ChildFailedException(AbstractJob childJob, Exception childException) : base(String.Format(MESSAGE, childJob), childException) {}
	}

	/// <summary>
	/// фира не получилась, но прямых причин, как-то связанных с алгоритмом и ошибками в steep2 нет
	/// </summary>
	internal class FirFailedException : Exception
	{
		/// <summary>
		/// Raised by the create and complete jobs when the plugin returns no template.
		/// </summary>
		private const string MESSAGE = "Null IFir generated";
		public FirFailedException() : base(MESSAGE) {}
	}

	/// <summary>
	/// выдается джобом, если в  cancellationPending состояние
	/// </summary>
	internal class CancelledException : Exception
	{
		/// <summary>
		/// RecognizeFirJob raises this when it sees a cancel request between pages.
		/// </summary>
		private const string MESSAGE = "Job cancelled";
		public CancelledException() : base(MESSAGE) {}
	}

	internal class NonUniqueJobGuidException : Exception
	{
		/// <summary>
		/// JobManager reports this through Fail when a job Id is already registered.
		/// </summary>
		private const string MESSAGE = "Job with such GUID already exists";
		public NonUniqueJobGuidException() : base(MESSAGE) {}
	}

}
