/*
 * A base domain object with a Guid Id, Name, a string DrarerexId and a parent Guid. The copy
 * constructor copies these four values, and a null source throws NullReferenceException.
 */
using System;

namespace RecognitionServer.DomainObject
{
    public class DrarerexBaseObject
    {
        public DrarerexBaseObject()
        { }

        public DrarerexBaseObject(DrarerexBaseObject ibo)
        {
            Id = ibo.Id;
            Name = ibo.Name;
            DrarerexId = ibo.DrarerexId;
            ParentId = ibo.ParentId;
        }

        public DrarerexBaseObject(Guid id, string name, string drarerexId, Guid parentId)
        {
            Id = id;
            Name = name;
            DrarerexId = drarerexId;
            ParentId = parentId;
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string DrarerexId { get; set; }
        public Guid ParentId { get; set; }
    }
}
