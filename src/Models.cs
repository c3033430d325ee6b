/*
 * Declares plain data classes with no behaviour beyond properties and one constructor.
 * IndonetworkUser wraps a single IndonetworkUserData record, whose lowercase snake_case property
 * names can be bound by name from JSON. Lead, LeadTarget, Log, DataList and TabResult are separate
 * holders that do not reference the Indonetwork classes or each other.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsalin
{
    public class IndonetworkUser
    {
        /// <summary>
        /// The whole user record sits under this one data property, so a caller reads
        /// user.data.phone and not user.phone.
        /// </summary>
        public IndonetworkUserData data { get; set; }
    }

    public class IndonetworkUserData
    {
        public string about { get; set; }

        public bool anonymous { get; set; }

        public bool has_phone { get; set; }

        public int id { get; set; }

        public IndonetworkUserImages[] images { get; set; }

        public bool is_banned { get; set; }

        public bool is_business { get; set; }

        public bool is_phone_visible { get; set; }

        public string lang { get; set; }

        /// <summary>
        /// Typed as object, locations accepts whatever value it is given without a fixed shape.
        /// </summary>
        public object locations { get; set; }

        public string name { get; set; }

        public bool name_provided { get; set; }

        public string phone { get; set; }

        public IndonetworkShowroomAddress showroom_address { get; set; }

        public string verification_status { get; set; }
    }
}

namespace Obsalin
{
    /// <summary>
    /// This class and IndonetworkShowroomAddress declare no properties, so an instance carries no
    /// field values.
    /// </summary>
    public class IndonetworkUserImages
    {
    }

    public class IndonetworkShowroomAddress
    {
    }

    public class Lead
    {
        public string ExtId { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
        public string Username { get; set; }
        public string Photo { get; set; }
        public string Postal { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// Progres is the only non-string field of Lead, and no range is set for it here.
        /// </summary>
        public int Progres { get; set; }
    }

    public class LeadTarget
    {
        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string ToolCode { get; set; }
        public string Keyword { get; set; }

        /// <summary>
        /// Copies its five arguments into the properties of the same names, in order, with no
        /// checks, so null or empty values are kept as given.
        /// </summary>
        public LeadTarget(string extId, string name, string url, string toolCode, string keyword)
        {
            ExtId = extId;
            Name = name;
            Url = url;
            ToolCode = toolCode;
            Keyword = keyword;
        }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
    }

    public class DataList
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// Unlike Lead, every field here is an int, one per field name, and not the field's text.
    /// </summary>
    public class TabResult
    {
        public int Name { get; set; }
        public int Phone { get; set; }
        public int City { get; set; }
        public int Address { get; set; }
        public int Postal { get; set; }
        public int Website { get; set; }
    }
}
