/*
 * Holds a financing source's id and name as a serializable ORM object.
 */
using System;
namespace IEService.Common
{
    [Serializable()]
    public class FinancingSource : ORM.Engine.BaseObject
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
