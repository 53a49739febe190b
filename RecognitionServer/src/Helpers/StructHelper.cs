/*
 * Conversion and access helpers around ProtocolData, its typed Details array, Fir data and search
 * criteria. Details of different kinds share one array and are picked out by type with OfType.
 * Every add path reassigns data.Details with the result of Add. Each added detail gets a
 * sequential id unless one is supplied. GetCriteria turns the facade's flat query settings into a
 * list of filter objects, plus page and sort info.
 */
using DRAREREX.Misc;
using DRAREREX.Misc.Array;
using Drarerex.FaceRecognition.Common.Facade;
using RecognitionContracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RecognitionServer.Helpers
{
    public static class StructHelper
    {
        #region ProtocolData

        /// <summary>
        /// Copies the protocol's id, timestamp and Details reference. It then appends the Fir as a
        /// FirData detail, which receives a new id when input.Fir.Id is empty.
        /// </summary>
        public static ProtocolData GetProtocolData(this Job.AddProtocolInput input)
        {
            var result = new ProtocolData
            {
                Id = input.Protocol.Id,
                Timestamp = input.Protocol.Timestamp,
                Details = input.Protocol.Details
            };

            result.AddDetail(new FirData
            {
                Id = input.Fir.Id,
                Confidence = input.Fir.Confidence,
                Tags = input.Fir.Tag,
                Vendor = input.Fir.VendorName,
                Version = input.Fir.Version,
                Data = input.Fir.Data
            });
            return result;
        }

        /// <summary>
        /// Reverses the FirData mapping above, turning Tags into Tag and Vendor into VendorName.
        /// Version needs an explicit cast.
        /// </summary>
        public static Recognition.Process.Interface.IFir GetIFir(this FirData fir)
        {
            return new Fir
            {
                Id = fir.Id,
                Data = fir.Data,
                Confidence = fir.Confidence,
                Tag = fir.Tags,
                VendorName = fir.Vendor,
                Version = (Version)fir.Version
            };
        }

        /// <summary>
        /// The new object shares the same Details array reference as data.
        /// </summary>
        public static ProtocolData GetProtocolData(ProtocolData data)
        {
            var result = new ProtocolData
            {
                Id = data.Id,
                Details = data.Details,
                Timestamp = data.Timestamp
            };


            return result;
        }

        public static T GetFirstDetail<T>(this ProtocolData data) where T : Details
        {
            if (data.Details == null)
            {
                return null;
            }
            return data.Details.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Returns null when Details is null, but an empty array when no detail matches, so callers
        /// must handle both cases.
        /// </summary>
        public static T[] GetDetails<T>(this ProtocolData data) where T : Details
        {
            if (data.Details == null)
            {
                return null;
            }
            return data.Details.OfType<T>().ToArray();
        }

        public static ImageData[] GetImages(ProtocolData data)
        {
            return GetDetails<ImageData>(data);
        }

        /// <summary>
        /// Overwrites any existing id with the given one, unlike the overload below.
        /// </summary>
        public static void AddDetail(this ProtocolData data, Details detail, Guid id)
        {
            detail.Id = id;
            data.Details = data.Details.Add(detail);
        }

        public static void AddDetail(this ProtocolData data, Details detail)
        {
            checkGuid(detail);
            data.Details = data.Details.Add(detail);
        }

        public static void AddDetails<T>(this ProtocolData data, T[] details) where T : Details
        {
            details.ForEach(detail => checkGuid(detail));
            data.Details = data.Details.Add(details);
        }

        #endregion

        #region Criteria

        /// <summary>
        /// A null criteria gives a Criteria with no filters, page or sorts. Otherwise
        /// UnremovedCriterion always comes first. For example, DbIds {a} and Bookmark "x" with
        /// nothing else set give the filters Unremoved, Id, Bookmark.
        /// </summary>
        public static Drarerex.FaceRecognition.Common.Facade.Criteria GetCriteria(this Facade.IGetCriteria criteria)
        {
            var cr = new Drarerex.FaceRecognition.Common.Facade.Criteria();

            if (criteria != null)
            {
                var filters = new List<FilterCriterion> { new UnremovedCriterion() };

                if (criteria.DbIds != null)
                {
                    filters.Add(new IdCriterion
                    {
                        Ids = criteria.DbIds,
                    });
                }

                if (criteria.DetectorIds != null)
                {
                    filters.Add(new FaceCaptureIdCriterion
                    {
                        Ids = criteria.DetectorIds,
                    });
                }

                // A time filter needs both bounds; a single bound that is set on its own is
                // ignored.
                if (criteria.TimeStart != default(DateTime) && criteria.TimeEnd != default(DateTime))
                {
                    filters.Add(new TimeRangeCriterion
                    {
                        Start = criteria.TimeStart,
                        End = criteria.TimeEnd
                    });
                }

                if (!string.IsNullOrEmpty(criteria.Bookmark))
                {
                    filters.Add(new BookmarkCriterion
                    {
                        Text = criteria.Bookmark
                    });
                }

                // Adds a parameterless category filter; false adds nothing.
                if (criteria.Categories)
                {
                    filters.Add(new CategoryCriterion());
                }

                // The similarity range is itself a filter and is added as given.
                if (criteria.SimilarityRange != null)
                {
                    filters.Add(criteria.SimilarityRange);
                }

                cr.Filters = filters.ToArray();
                cr.PageInfo = criteria.Page;
                cr.Sorts = criteria.Sort;
            }

            return cr;
        }

        #endregion
        
        public static ImageData NewImageData(byte[] data)
        {
            return new ImageData { Image = data };
        }

        public static EngineCriterion GetEngineCriterion(this IRecognitionPlugin engine)
        {
            return new EngineCriterion
            {
                Vendor = engine.VendorName,
                Versions = engine.SupportedVersions
            };
        }

        /// <summary>
        /// Leaves a supplied id untouched, so only empty ids are replaced by a sequential GUID.
        /// </summary>
        private static void checkGuid(Details detail)
        {
            if (detail.Id == Guid.Empty)
            {
                detail.Id = GuidHelper.CreateSequentialGUID();
            }
        }
    }
}
