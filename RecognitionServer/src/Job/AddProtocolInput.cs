/*
 * Pairs a protocol with the IFir it is saved and searched with. The constructor taking a FirResult
 * also rebuilds the protocol around the result's timestamp and image, and holds the result so
 * Dispose can release it.
 */
using System;
using Drarerex.FaceRecognition.Common.Facade;
using Recognition.Process.Interface;
using RecognitionContracts;
using RecognitionServer.Helpers;

namespace RecognitionServer.Job
{
	public class AddProtocolInput : IDisposable
	{
		#region Public properties
		
		public ProtocolData Protocol { get; private set; }
		public IFir Fir { get; private set; }
		
		#endregion

		#region Constructors
		
		public AddProtocolInput(ProtocolData protocol, IFir fir)
		{
			Protocol = protocol;
			Fir = fir;
		}

		public AddProtocolInput(ProtocolData protocol, FirResult fir)
		{
			// The new ProtocolData keeps the id and the given Details but takes its timestamp from
			// the IFir.
			Protocol = new ProtocolData {Id = protocol.Id, Timestamp = fir.Fir.TimeStamp, Details = protocol.Details};
			
			var imageData = Protocol.GetFirstDetail<ImageData>();
			if (imageData == null) {
				imageData = new ImageData();
				Protocol.AddDetail(imageData, protocol.Id);
			}
			imageData.Image = fir.Image;

			Fir = fir.Fir;

			// Only this constructor sets _toDispose, so Dispose does nothing for inputs built from
			// an IFir or a FirData.
			_toDispose = fir;
		}

		public AddProtocolInput(ProtocolData protocol, FirData fir)
		{
			Protocol = protocol;
			Fir = fir.GetIFir();
		}
		
		#endregion

		#region Private members
		
		private IDisposable _toDispose; //to dispose in Dispose method
		
		#endregion

		#region IDisposable

		public void Dispose()
		{
			// Clearing the field makes repeated Dispose calls do nothing.
			if (_toDispose != null) {
				_toDispose.Dispose();
				_toDispose = null;
			}
		}

		#endregion
	}
}
