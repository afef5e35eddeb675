/*
 * Holds a name, firm and location as plain settable strings, with no validation or change
 * notification.
 */
namespace ZALMERA.Model.ViewModels {

	internal class Makler
	{
		string _makler;
		string _firma;
		string _ort;

		public string Name {
			get { return _makler; }
			set { _makler = value; }
		}

		public string Firma {
			get { return _firma; }
			set { _firma = value; }
		}

		public string Ort {
			get { return _ort; }
			set { _ort = value; }
		}

	}

}
