/*
 * Pairs a message type code with its display text.
 */
using System;

namespace ParentsApp.Models
{
    public class MessageType
	{
        public string TypeCode { get; set; }
        public string TypeText { get; set; }
    }
}
