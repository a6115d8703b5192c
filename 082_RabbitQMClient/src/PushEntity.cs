/*
 * Shape of a pushed message: one operation applied to every item in the Data list.
 */
using System.Collections.Generic;

namespace RabbitQMClient
{
    public class PushEntity<T>
    {
        public OperationType Operation { get; set; }
        public List<T> Data { get; set; }
    }
}
