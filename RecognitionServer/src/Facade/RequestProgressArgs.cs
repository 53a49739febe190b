/*
 * Event data for a search request, whose progress is the ratio of checked items to total items.
 */
using System;
using Drarerex.FaceRecognition.Common.Facade;

namespace RecognitionServer.Facade
{
    public class RequestProgressArgs : EventArgs
    {
        public RequestProgressArgs(Guid id, SearchState searchState)
        {
            RequestGuid = id;
            SearchState = searchState;
        }

        public Guid RequestGuid { get; private set; }

        public SearchState SearchState { get; private set; }

        public double Progress
        {
            get { 
                // For example, 25 checked out of 100 total gives 0.25.
                return (double)SearchState.CheckedItems / SearchState.TotalItems;
            }
        }
    }
}
