/*
 * Keeps the profile settings as typed entries with fixed keys, built from the class's full name
 * plus a suffix, and converts them to and from registry records. Each record's Parent is that full
 * name. OwnerCompany and the Transaction group object themselves are not entries, so neither
 * Recordset nor Load touches them.
 */
using System;
using System.Collections.Generic;

namespace Infrastructure.Registry
{
    /// <summary>A setting: its key, its caption and its value.</summary>
    public class Entry<T>
    {
        public Entry(string id, string name, T value)
        {
            ID = id;
            Name = name;
            Value = value;
        }

        public string ID { get; set; }
        public string Name { get; set; }
        public T Value { get; set; }
    }

    /// <summary>
    /// 配置文件: the user's profile. Recordset gives its entries as registry records (keys
    /// "Infrastructure.Registry.Registry.X"), Load writes stored values back by key.
    /// </summary>
    public class Registry
    {
        public class TransactionGroup
        {
            public Entry<object> RowsPerPage = new Entry<object>(typeof(Registry).FullName + ".Transaction.RowsPerPage", "每页行数", 20);
        }

        public Entry<object> TemplatePath = new Entry<object>(typeof(Registry).FullName + ".TemplatePath", "模板路径", string.Empty);
        public Entry<object> SmsBill = new Entry<object>(typeof(Registry).FullName + ".SmsBill", "账单短信",
            "{owner}: {companyname} {billname} {billno} {amount}");
        public TransactionGroup Transaction = new TransactionGroup();
        public System.Entity.Company.General OwnerCompany = new System.Entity.Company.General();

        private IEnumerable<Entry<object>> Entries
        {
            // Recordset and Load both walk this list. An entry declared as a field but not listed
            // here is neither saved nor loaded.
            get { return new[] { TemplatePath, SmsBill, Transaction.RowsPerPage }; }
        }

        public List<System.Registry.Record> Recordset
        {
            get
            {
                // New records are built on each read, so editing a returned record changes no
                // entry.
                List<System.Registry.Record> recordset = new List<System.Registry.Record>();
                foreach (Entry<object> entry in Entries)
                {
                    System.Registry.Record record = new System.Registry.Record();
                    record.ID = entry.ID;
                    record.Parent = typeof(Registry).FullName;
                    record.Name = entry.Name;
                    record.Value = entry.Value;
                    recordset.Add(record);
                }
                return recordset;
            }
        }

        public Registry Load(List<System.Registry.Record> recordset)
        {
            // A null recordset leaves every default in place. Records whose ID matches no entry
            // are skipped, and a null value never overwrites an entry, so a missing RowsPerPage
            // record keeps 20. When IDs repeat, the last matching record wins. Load returns the
            // same instance.
            if (recordset == null) return this;
            foreach (System.Registry.Record record in recordset)
            {
                foreach (Entry<object> entry in Entries)
                {
                    if (entry.ID == record.ID && record.Value != null) entry.Value = record.Value;
                }
            }
            return this;
        }
    }
}
