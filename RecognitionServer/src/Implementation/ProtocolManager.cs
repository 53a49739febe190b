/*
 * Adds pass protocols in one or two steps. If WriteProtocolsAfterCompletion is set, Add only
 * creates the FIR with CreateOnCompletion. Otherwise Add creates the FIR and adds the protocol
 * through this manager. CompleteAdd completes the FIR, adds the protocol through DbRecognition,
 * and passes CallOnModified to the job.
 */
using DRAREREX.Misc;

using Drarerex.FaceRecognition.Common.Facade;

using RecognitionServer.Job;

using Recognition.DataBase.Interface;

namespace RecognitionServer.Implementation
{
	class ProtocolManager : AbstractProtocolManager
	{
		#region implementation

		public override void Add(ProtocolData entity)
		{
			if (Server.Settings.WriteProtocolsAfterCompletion)
			{
				StartAndWait<ProtocolData, AddProtocolInput>(new CreateFirJob() { CreateOnCompletion = true }, entity);
			}
			else
				StartAndWait<ProtocolData, ProtocolData>(new CreateFirJob().Link<ProtocolData>(new AddProtocolJob(this)), entity);
		}

		public override void CompleteAdd(ProtocolData entity)
		{
			StartAndWait<ProtocolData, ProtocolData>
			(
				new CompleteFirJob(false).Link(new AddProtocolJob(DbRecognition)),
				entity,
				CallOnModified
			);
		}

		#endregion
	}
}
