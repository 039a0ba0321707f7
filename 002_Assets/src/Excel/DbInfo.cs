/*
 * Key/value row stored through the ORM, where the key column is the primary key and the sole basis
 * of identity.
 */
using System;
using Jalrinor.Datas.Sqlites.Orm.Attributes;

namespace Jalrinor.Excel
{
    [Serializable]
    public class DbInfo
    {
        [Column(IsPrimaryKey = true)]
        public string key;
        public string value;

        public override bool Equals(object obj)
        {
            // Value is ignored, so rows with equal keys compare equal.
            return obj != null && (obj is DbInfo) && string.Equals(this.key, (obj as DbInfo).key);
        }

        public override int GetHashCode()
        {
            return this.key != null ? this.key.GetHashCode() : 0;
        }
    }
}
