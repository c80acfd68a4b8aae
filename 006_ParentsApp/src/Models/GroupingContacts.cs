/*
 * Groups chat contacts under one school name.
 */
using System.Collections.Generic;

namespace ParentsApp.Models
{
    public class GroupingContacts
    {
        public string SchoolName { get; set; }
        public List<ChatContact> ChatContact { get; set; }
    }
}
