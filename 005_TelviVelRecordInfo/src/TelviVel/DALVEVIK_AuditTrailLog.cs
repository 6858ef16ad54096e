/*
 * Holds one audit-trail entry made of a typed record key and old and new record values, and
 * converts each part to and from JSON separately with Newtonsoft.Json. The base-class properties
 * accept any IRecordKey or IRecordValue but store only instances of the generic Key and Value
 * types. Because of that, deserialization can target those concrete types directly. The index is
 * read back as a list of strings.
 */
using System.Collections.Generic;

using ZennoLin;

using log4net;

namespace TelviVel
{
    // **** JSON Serialization, Deserialization ****
    internal class DALVEVIK_AuditTrailLog<Key, Value> : DALVEVIK_AuditTrailLogBase, IDBSerialization
        where Key: IRecordKey, new()
        where Value: IRecordValue, new() 
    {
        /// <summary>
        /// All three fields start as default instances, so the getters return non-null objects
        /// before any setter or deserialize call.
        /// </summary>
        public DALVEVIK_AuditTrailLog() 
        {
            m_recordKey = new Key();
            m_oldValue = new Value();
            m_newValue = new Value();
        }

        public override IRecordKey RecordKey {
            // A key of any other type is silently ignored and the previous key stays in place.
            set { if(value is Key)
                    m_recordKey = (Key)value;
            }
            get { return m_recordKey; }
        }

        public override IRecordValue OldValue {
            set { if (value is Value)
                    m_oldValue = (Value)value;
            }
            get { return m_oldValue; }
        }

        public override IRecordValue NewValue { 
            set { if (value is Value)
                    m_newValue = (Value)value;
            }
            get { return m_newValue; }
        }

        public string Serialize_Index()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this.m_index);
        }

        public string Serialize_RecordKey() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this.m_recordKey);
        }

        public string Serialize_OldValue() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this.m_oldValue);
        }

        public string Serialize_NewValue() { 
            return Newtonsoft.Json.JsonConvert.SerializeObject(this.m_newValue);
        }
        /// <summary>
        /// Always returns true; malformed JSON makes JsonConvert throw instead of yielding false.
        /// </summary>
        public bool Deserialize_Index(string record) {
            this.m_index = Newtonsoft.Json
                .JsonConvert.DeserializeObject<List<string>>(record);
            return true;
        }

        public bool Deserialize_RecordKey(string record) {
            // JSON text "null" stores null here, replacing the default instance from the
            // constructor.
            this.m_recordKey = Newtonsoft.Json
                .JsonConvert.DeserializeObject<Key>(record);
            return true;
        }
        
        public bool Deserialize_OldValue(string record) {
            this.m_oldValue = Newtonsoft.Json
                .JsonConvert.DeserializeObject<Value>(record);
            return true;
        }

        public bool Deserialize_NewValue(string record) {
            this.m_newValue = Newtonsoft.Json
                .JsonConvert.DeserializeObject<Value>(record);
            return true;
        }

        protected Key m_recordKey;
        protected Value m_oldValue;
        protected Value m_newValue;
    }
}
