/*
 * Entity for one ad row. The controllers treat a null user_id as unclaimed and set it to the
 * claiming user's id, and they use is_Active as 1 or 0. The virtual navigation properties let
 * Entity Framework load the linked admin, status and user lazily.
 */
namespace Ads_Post.Models
{
    using System;
    
    public class Ad
    {
        public int Id { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public System.DateTime date_of_post { get; set; }
        public System.DateTime date_of_done { get; set; }
        public string image { get; set; }
        public Nullable<int> user_id { get; set; }
        public int admin_id { get; set; }
        public Nullable<int> attachment_status { get; set; }
        public Nullable<int> status_id { get; set; }
        public System.DateTime created_at { get; set; }
        public System.DateTime updated_at { get; set; }
        public int is_Active { get; set; }
    
        public virtual Admin Admin { get; set; }
        public virtual Status Status { get; set; }
        public virtual User User { get; set; }
    }
}
