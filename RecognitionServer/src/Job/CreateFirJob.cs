/*
 * Builds an IFir for a protocol by passing each of its images, with any attached fir data, to the
 * shared plugin under its lock, and completes with the protocol and the fir.
 */
using System.Drawing;
using System.Linq;
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using RecognitionContracts;
using Recognition.Process.Interface;
using RecognitionServer.Helpers;

namespace RecognitionServer.Job
{
	/// <summary>
	/// Создает фиру
	/// Понимает три варианта гет фира:
	/// (Image, CreateOnCompletion) -> CompleteFir -> Фира
	/// (Image) -> Фира
	/// (Image, Фира) -> Фира
	/// </summary>
	internal class CreateFirJob : AbstractJob<ProtocolData, AddProtocolInput>
	{
		#region Properties

		public bool CreateOnCompletion { get; set; }

		#endregion

		public override void Run()
		{
			IFir fir = null;

			foreach (var image in Param.GetDetails<ImageData>()) {
				Image img = ImageHelper.GetImage(image.Image);
				// Only the first FirData is used, and every FirData is stripped from the details,
				// so later images in the loop get no fir data and a quality of 0.
				FirData firData = Param.GetDetails<FirData>().FirstOrDefault();
				if (firData != null) {
					Param.Details =
						Param.Details.Where(details => !(details is FirData)).ToArray();
				}

				lock (Server.PluginLock) {
					var newFir = Server.Plugin.CreateFir(new FirInputData {
						Id = Param.Id,
						Image = img,
						Timestamp = Param.Timestamp,
						CreateOnCompletion = CreateOnCompletion,
						FirData = firData != null ? firData.Data : null,
						Quality = firData == null ? 0d : firData.Confidence
					});
					// Keeps the latest non-null fir. For three images giving fir, null, fir, the
					// third one wins; a protocol with no images fails.
					fir = newFir ?? fir;
				}
			}

			if (fir != null)
				Complete(new AddProtocolInput(Param, fir));
			else
				Fail(new FirFailedException());
		}
	}
}
