/*
 * Plain serializable data holders for account details and folder-listing results, with public
 * fields named in snake_case.
 */
using System.Collections.Generic;
namespace Boxit2.Responses
{
    [System.Serializable]
    public class AccountInfo
    {
        ///account_id
        public string account_id;
        
        ///name
        public DBName name;


        ///email
        public string email;

        ///email_verified
        public bool email_verified;

        ///disabled
        public bool disabled;

        ///country
        public string country;

        ///locale
        public string locale;
        ///referral_link
        public string referral_link;
        ///is_paired
        public bool is_paired;
    }

    /// <summary>
    /// Holds the name parts nested under AccountInfo.name.
    /// </summary>
    [System.Serializable]
    public class DBName
    {
        public string given_name;
        public string surname;
        public string familiar_name;
        public string display_name;
        public string abbreviated_name;

    }

    /// <summary>
    /// Holds one list of Metadata entries together with a cursor string and a has_more flag.
    /// </summary>
    [System.Serializable]
    public class ListFolderResp
    {
        public List<Metadata>entries ;
        public string cursor;
        public bool has_more;
    }
}
