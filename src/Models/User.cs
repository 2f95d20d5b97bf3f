/*
 * Entity for a user account; its Id is what UserController writes into an ad's user_id on a claim.
 */
namespace Ads_Post.Models
{
    using System;
    using System.Collections.Generic;
    
    public class User
    {
        public User()
        {
            // Starting Ads as an empty set keeps the collection non-null on new instances.
            this.Ads = new HashSet<Ad>();
        }
    
        public int Id { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string password { get; set; }
        public string contect_number { get; set; }
        public string province { get; set; }
        public string city { get; set; }
        public string image { get; set; }
        public string T_C { get; set; }
        public System.DateTime created_At { get; set; }
        public System.DateTime updated_At { get; set; }
        public int is_Active { get; set; }
    
        public virtual ICollection<Ad> Ads { get; set; }
    }
}
