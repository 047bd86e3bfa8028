/*
 * Turns a CustomerLight into display data: sized photo URLs, a default photo, a short name, and an
 * identity test used to match customers across teams.
 */
using Xamarin.Forms;
using NorneRix.DataObjects;


namespace NorneRix.Framework
{
	public static class CustomerLightExtensions
	{
		public static string GetPhotoUri (this CustomerLight customer, double width, double height)
		{
			if (customer == null || customer.Avatar == null) {
				return null;
			}

			// Appends a size suffix, computed from the requested width and height, to the avatar
			// URL.
			return customer.Avatar.Url + ImageUrlHelper.GetAppendixForApproximateDpToPixels (width, height);
		}

		public static string GetPhotoUri(this CustomerLight customer, double size)
		{
			return GetPhotoUri (customer, size, size);
		}

		public static ImageSource GetDefaultPhoto (this CustomerLight customer)
		{
			// The customer argument is not used; the shared default image name is converted to an
			// ImageSource.
			return ResourceHelper.GetImageName("shared", "DefaultPhoto", ".png");
		}

		public static string GetShortName (this CustomerLight customer)
		{
			// With both names present, "First Last" becomes "First L.". Otherwise it returns Name,
			// or UserName when Name is null.
			if (string.IsNullOrEmpty (customer.FirstName) || string.IsNullOrEmpty (customer.LastName)) {
				return customer.Name != null ? customer.Name : customer.UserName;
			}

			return string.Format ("{0} {1}.", customer.FirstName, customer.LastName.Substring(0,1));
		}

		public static bool IsEqualToCustomer (this CustomerLight customer1, CustomerLight customer2)
		{
			// An Id on either side decides the result, so a customer with an Id never equals one
			// without. Names are compared only when both Ids are empty.
			if (!string.IsNullOrEmpty(customer1.Id) || !string.IsNullOrEmpty(customer2.Id)) {
				return string.Equals (customer1.Id, customer2.Id);	
			}

			return string.Equals (customer1.FirstName, customer2.FirstName) && string.Equals (customer1.LastName, customer2.LastName);
		}
	}
}
