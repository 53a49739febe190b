/*
 * Storage contracts. The generic table offers update, remove by Guid and a filtered get that
 * returns a DataResult. The two-parameter form fixes the result type to the entity type.
 * IMatchListTable applies the table to ProtocolData with Criteria and adds FIR comparison data and
 * photo lookup. IRecognitionDataBase adds a nested match-list table, similarity results and Clean,
 * which takes a depth plus an EDeepFlag.
 */
using System;
using Drarerex.FaceRecognition.Common.Facade;

namespace Recognition.DataBase.Interface
{
    public enum EDeepFlag
    {
        Day,
        Count
    }

    public interface IDataBase<TEntity,TResult,TFilterCriterion>
    {
        void Update(TEntity item);        
        void Remove(Guid idItem);        
        DataResult<TResult> Get(TFilterCriterion filterCriterion);                
    }

    /// <summary>
    /// A table whose Get returns the type that Update writes.
    /// </summary>
    public interface IDataBase<TEntity,TFilterCriterion> : IDataBase<TEntity,TEntity,TFilterCriterion>
    {
    }

    public interface IMatchListTable : IDataBase<ProtocolData,ProtocolData,Criteria>
    {
        string MatchKey { get; }

        DataResult<FirData> GetItemsCompare(Criteria criteria);
        ImageData[] GetPhotos(IdCriterion criterion);
    }

    public interface IRecognitionDataBase : IMatchListTable
    {
        IMatchListTable MatchListComparison { get; }
        DataResult<SearchResultItem> GetSimilarityResult(Criteria criteria);
        int AddSimilarityResult(Guid submittedFirId, RecognitionResult[] results);
        Entity[] Clean(int deep, EDeepFlag deepFlag);
    }
}
