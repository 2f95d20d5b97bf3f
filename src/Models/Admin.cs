/*
 * Entity for an admin account; at registration Admin_Services stores the result of
 * Password_Hash.Hash in password, not the typed text.
 */
namespace Ads_Post.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Admin
    {
        public Admin()
        {
            // Starting Ads as an empty set means a new Admin's collection is never null before it
            // is saved.
            this.Ads = new HashSet<Ad>();
        }
    
        public int Id { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string password { get; set; }
        public string contect_number { get; set; }
        public string address { get; set; }
        public string Image { get; set; }
        public string T_C { get; set; }
        public int admin_type { get; set; }
        public System.DateTime created_At { get; set; }
        public System.DateTime updated_At { get; set; }
        public int is_Active { get; set; }
    
        public virtual ICollection<Ad> Ads { get; set; }
    }
}
