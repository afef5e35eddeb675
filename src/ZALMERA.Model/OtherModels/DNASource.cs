/*
 * Plain DNA source record with an ID and a description; DisplayName gives each property its shown
 * label.
 */
using System.ComponentModel;

namespace ZALMERA.Model.OtherModels
{
  public  class DNASource
    {
        string _ID;


        [DisplayName("DNA source ID")]
        public string ID { get { return _ID; } set { _ID = value; } }
        string _description;
        [DisplayName("Description")]
        public string description { get { return  _description; } set { _description = value;  } }
    }
}
