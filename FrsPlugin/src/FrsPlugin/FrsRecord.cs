/*
 * Holds a Guid key, a numeric FRS key and a timestamp; the parameterless constructor leaves all
 * three at defaults.
 */
using System;

namespace FrsPlugin
{
    public class FrsRecord
    {
        public FrsRecord()
        {   
        }
        
        public FrsRecord(Guid id, uint frsKey, DateTime datetime)
        {
            Key = id;
            FrsKey = frsKey;
            TimeStamp = datetime;
        }

        public Guid Key { get; set; }
        public DateTime TimeStamp { get; set; }
        public uint FrsKey { get; set; }
    }
}
