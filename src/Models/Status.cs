/*
 * Entity for a status entry that ads can point to through status_id; AdminController adds rows and
 * lists the active ones.
 */
namespace Ads_Post.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Status
    {
        public Status()
        {
            // Starting Ads as an empty set keeps the collection non-null on new instances.
            this.Ads = new HashSet<Ad>();
        }
    
        public int Id { get; set; }
        public string Status1 { get; set; }
        public System.DateTime created_At { get; set; }
        public System.DateTime updated_At { get; set; }
        public int is_Active { get; set; }
    
        public virtual ICollection<Ad> Ads { get; set; }
    }
}
