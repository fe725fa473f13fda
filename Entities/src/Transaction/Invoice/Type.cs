/*
 * Pairs a short code with a label for the two invoice types, each label matching its property's
 * name, and List returns both in a fixed order.
 */
using System;

namespace System.Entity.Transaction.Invoice
{
    public static class Type
    {
        static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, String>> _List = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();

        public static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, String>> List
        {
            get
            {
                // Reuses one static list, clearing it before adding, so each read holds exactly
                // two pairs and a reference from an earlier read shows the rebuilt contents.
                _List.Clear();

                _List.Add(销应收发票);
                _List.Add(销应付发票);

                return _List;
            }
        }

        public static System.Collections.Generic.KeyValuePair<String, String> 销应收发票
        {
            get        {
                return new System.Collections.Generic.KeyValuePair<string, string>("AR", "销应收发票");}
        }


        public static System.Collections.Generic.KeyValuePair<String, String> 销应付发票
        {
            get        {
                return new System.Collections.Generic.KeyValuePair<string, string>("AP", "销应付发票");}
        }
    }
}
