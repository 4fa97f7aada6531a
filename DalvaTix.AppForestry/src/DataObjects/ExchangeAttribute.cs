/*
 * Marks a class for data exchange, with Export and Import flags that are both true unless set
 * otherwise.
 */
using System;

namespace DalvaTix.AppForestry.DataObjects
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExchangeAttribute : Attribute
    {
        public bool Export;
        public bool Import;

        public ExchangeAttribute()
        {
            Export = true;
            Import = true;
        }
    }
}
