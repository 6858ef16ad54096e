/*
 * Has no access modifier, so it is internal; it pairs string serializers with bool-returning
 * deserializers for the index, key, and old and new values.
 */
namespace TelviVel
{
    interface IDBSerialization
    {
        string Serialize_Index();

        string Serialize_RecordKey();

        string Serialize_OldValue();

        string Serialize_NewValue();

        bool Deserialize_Index(string record);
        
        bool Deserialize_RecordKey(string record);
        
        bool Deserialize_OldValue(string record);
        
        bool Deserialize_NewValue(string record);
    }
}
