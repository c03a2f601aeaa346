using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Traceability.Reference
{
    /// <summary>
    /// A table of records keyed by Id, held in memory and filled from a platform download; the
    /// product and team managers each keep one.
    /// </summary>
    internal sealed class IdNameTable<T> where T : class
    {
        private readonly List<T> rows = new List<T>();
        private readonly Func<T, string> id;
        private readonly Func<T, string> name;

        public IdNameTable(Func<T, string> id, Func<T, string> name)
        {
            this.id = id;
            this.name = name;
        }

        /// <summary>
        /// Fills the table from the download, merged in by Id. init_table empties the table first;
        /// only_clear empties it and downloads nothing; create_entity builds the table anew from a
        /// download that arrived (rows it lacks are dropped).
        /// </summary>
        public void Initialization(bool init_table, bool only_clear, bool create_entity, Func<List<T>> download)
        {
            lock (rows)
            {
                if (init_table || only_clear)
                    rows.Clear();
                if (only_clear)
                    return;
                List<T> list = download();
                if (list == null)
                    return;
                if (create_entity)
                    rows.Clear();
                foreach (var item in list)
                {
                    rows.RemoveAll(p => id(p) == id(item));
                    rows.Add(item);
                }
            }
        }

        /// <summary>
        /// The record of this code, or null.
        /// </summary>
        public T SelectDataById(string key)
        {
            lock (rows)
                return rows.FirstOrDefault(p => id(p) == key);
        }

        public List<T> GetAll()
        {
            lock (rows)
                return rows.ToList();
        }

        /// <summary>
        /// Fills the combo with "id name" entries whose id or name holds keyword; empty_item puts a
        /// blank entry first.
        /// </summary>
        public void LoadIdName(ComboBox combo, string keyword, bool empty_item)
        {
            combo.Items.Clear();
            if (empty_item)
                combo.Items.Add("");
            lock (rows)
                foreach (var p in rows.Where(p => string.IsNullOrEmpty(keyword) || id(p).Contains(keyword) || (name(p) ?? "").Contains(keyword)))
                    combo.Items.Add(id(p) + " " + name(p));
        }
    }
}
