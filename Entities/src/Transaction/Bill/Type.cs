/*
 * Lists the bill type choices as key/value pairs of a short code and a label, each label spelled
 * the same as the property that returns it. Each named property builds its pair fresh on every
 * read. List gathers all ten into one shared list in a fixed order, so callers can take the whole
 * set or one entry by name.
 */
using System;

namespace System.Entity.Transaction.Bill
{
    public static class Type
    {
        /// <summary>
        /// One list instance backs every read of List. It is never replaced, only emptied and
        /// refilled.
        /// </summary>
        static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, String>> _List = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();

        public static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<String, String>> List
        {
            get
            {
                // Clearing first keeps the count at ten however often List is read; without it,
                // each read would append another ten pairs.
                _List.Clear();

                // Callers see the pairs in this order, starting with 销应收, whose code "AR" is also
                // the default Type of a new bill.
                _List.Add(销应收);
                _List.Add(销应付);
                _List.Add(记应收);
                _List.Add(记应付);
                _List.Add(收预收);
                _List.Add(付预付);
                _List.Add(预收抵应收);
                _List.Add(预付抵应付);
                _List.Add(预收抵预付);
                _List.Add(应收抵应付);

                return _List;
            }
        }

        public static System.Collections.Generic.KeyValuePair<String, String> 销应收
        {
            get
            {
                // KeyValuePair is a struct, so each read returns an independent value with Key
                // "AR" and Value "销应收".
                return new System.Collections.Generic.KeyValuePair<string, string>("AR", "销应收");
            }
        }


        public static System.Collections.Generic.KeyValuePair<String, String> 销应付
        {
            get
            {
                return new System.Collections.Generic.KeyValuePair<string, string>("AP", "销应付");
            }
        }

        public static System.Collections.Generic.KeyValuePair<String, String> 记应收
        {
            get
            {
                return new System.Collections.Generic.KeyValuePair<string, string>("+AR", "记应收");
            }
        }


        public static System.Collections.Generic.KeyValuePair<String, String> 记应付
        {
            get
            {
                return new System.Collections.Generic.KeyValuePair<string, string>("+AP", "记应付");
            }
        }

        public static System.Collections.Generic.KeyValuePair<String, String> 收预收
        {
            get
            {
                return new System.Collections.Generic.KeyValuePair<string, string>("AFC", "收预收");
            }
        }


        public static System.Collections.Generic.KeyValuePair<String, String> 付预付
        {
            get
            {
                return new System.Collections.Generic.KeyValuePair<string, string>("PTS", "付预付");
            }
        }

        public static System.Collections.Generic.KeyValuePair<String, String> 预收抵应收
        {
            get
            {
                // Combined codes join two of the single codes above with "=", for example "AFC"
                // and "AR" give "AFC=AR".
                return new System.Collections.Generic.KeyValuePair<string, string>("AFC=AR", "预收抵应收");
            }
        }


        public static System.Collections.Generic.KeyValuePair<String, String> 预付抵应付
        {
            get
            {
                return new System.Collections.Generic.KeyValuePair<string, string>("PTS=AP", "预付抵应付");
            }
        }

        public static System.Collections.Generic.KeyValuePair<String, String> 预收抵预付
        {
            get
            {
                return new System.Collections.Generic.KeyValuePair<string, string>("AFC=PTS", "预收抵预付");
            }
        }


        public static System.Collections.Generic.KeyValuePair<String, String> 应收抵应付
        {
            get
            {
                return new System.Collections.Generic.KeyValuePair<string, string>("AR=AP", "应收抵应付");
            }
        }
    }
}
