/*
 * Renders the key's old and new signing-order dictionaries through the helper. It passes them
 * after the key as arguments 1 and 2 of the order-change template. The operation label is a fixed
 * resource string.
 */
using System.Collections.Generic;
using System.Linq;
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class ModifySignatureLevelOrder : DALVEVIK_AuditTrailLog<RecordKeyModifySignatureOrder, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            string oldSignatureOrderString = GetLocalizedSignatureOrderList(m_recordKey.OldSignOrders);
            string newSignatureOrderString = GetLocalizedSignatureOrderList(m_recordKey.NewSignOrders);
            return string.Format(Resources.STRING_MESSAGE_MODIFYSIGNATURELEVELORDER, m_recordKey.Key, oldSignatureOrderString, newSignatureOrderString);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_MODIFYSIGNATURELEVELORDER;
        }

        /// <summary>
        /// Writes each entry as number, dot, name, and joins them with the resource separator in
        /// enumeration order without sorting. For example, {1: A, 2: B} gives 1.A and 2.B joined,
        /// and an empty dictionary gives an empty string.
        /// </summary>
        private static string GetLocalizedSignatureOrderList(IReadOnlyDictionary<int, string> signatureOrderDictionary)
        {
            List<string> signatureOrderList = new List<string>();
            foreach(KeyValuePair<int, string> entry in signatureOrderDictionary)
            {
                signatureOrderList.Add(entry.Key.ToString() + "." + entry.Value);
            }
            return string.Join(Resources.STRING_TEXT_COMMASYMBOL, signatureOrderList);
        }
    }
}
