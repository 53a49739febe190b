/*
 * Finishes a fir already started for the protocol's id through the shared plugin, holding its
 * lock. It then passes the protocol and the FirResult on, and fails with FirFailedException when
 * no fir came back.
 */
using Drarerex.FaceRecognition.Common.Facade;
using RecognitionContracts;

namespace RecognitionServer.Job
{
	/// <summary>
	/// Добавляет фир к протоколу. 
	/// </summary>
	internal class CompleteFirJob : AbstractJob<ProtocolData, AddProtocolInput>
	{
		private bool _isRequest;

		public CompleteFirJob(bool isRequest)
		{
			_isRequest = isRequest;
		}

		public override void Run()
		{
			FirResult firResult;
			lock (Server.PluginLock) {
				firResult = Server.Plugin.CompleteCreateFir(Param.Id, _isRequest);
			}
			if (firResult != null && firResult.Fir != null)
				Complete(new AddProtocolInput(Param, firResult));
			else
				Fail(new FirFailedException());
		}
	}
}
