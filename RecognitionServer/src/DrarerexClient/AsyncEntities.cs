/*
 * Plain data carriers for asynchronous client messages. Apart from DataRequest, which extends
 * GetCriteria with a session id, every class derives from ClientInfo and so carries a ClientId.
 * The subclasses add a request and its result, an error with its request and session ids, an
 * entity id, protocol data, or a progress value.
 */
using System;

using DRAREREX.Misc;

using RecognitionServer.Facade;

using Drarerex.FaceRecognition.Common.Facade;

namespace RecognitionServer.DrarerexClient
{
	public class ClientInfo
	{
		public String ClientId;
	}

	public class DataRequest : GetCriteria
	{
		public Guid SessionId;
	}

	public class ResultInfo : ClientInfo
	{
		public DataRequest Request;
	}

	public class GetResultInfo : ResultInfo
	{
		public DataResult<ProtocolData> Result;
	}

	public class SearchResultInfo : ResultInfo
	{
		public Guid RequestId;
		public DataResult<SearchResultItem> Result;
	}

	public class ErrorInfo : ClientInfo
	{
		public Exception Error;
		public Guid RequestId;
		public Guid SessionId;
	}

	public class GuidInfo : ClientInfo
	{
		public Guid Id;
	}

	public class ProtocolDataInfo : ClientInfo
	{
		public ProtocolData Data;
	}

	public class ProgressInfo : GuidInfo
	{
		public double Progress;
	}
}
