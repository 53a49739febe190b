/*
 * Pairs a protocol with its similarity score in search results.
 */
using System;

namespace Drarerex.FaceRecognition.Common.Facade
{
    public class SearchResultItem
    {
        public Double Similarity;        
        public ProtocolData Protocol;
    }
}
