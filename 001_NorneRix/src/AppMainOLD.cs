/*
 * Holds app-wide values: the PayPal client id picked from the customer's packages, and a random
 * login background video path.
 */
using System;
using System.Linq;
using NORDEMEX.Infrastructure.Extensions;
using NorneRix.Framework;
using NorneRix.DataModels;
using NorneRix.App;
using XLabs.Ioc;
using NORDEMEX.Infrastructure;
using NORDEMEX.Shared;
using NORDEMEX.SDK.Mobile.Shared;
using NORDEMEX.Client;

namespace NorneRix
{
	public static class AppMainOLD
	{
		public const string PayPalClientIdProduction = "YOUR_PAYPAL_CLIENT_ID_PRODUCTION";
		public const string PayPalClientIdSandbox = "YOUR_PAYPAL_CLIENT_ID_SANDBOX";
		public static string PayPalClientId
		{
			get {
				// Returns the production id when any package is on production. Otherwise it
				// returns sandbox when packages exist, and production when there is no customer,
				// role or package.
				if (AppMain.Customer != null && AppMain.Customer.PrimaryRole != null &&
				    AppMain.Customer.PrimaryRole.Packages.IsNotNullOrEmpty())
				    return ((AppMain.Customer.PrimaryRole.Packages.Any(p => p.IsOnProduction()) && AppMain.Customer.PrimaryRole.Packages.Any(p => !p.IsOnProduction()) )
						|| AppMain.Customer.PrimaryRole.Packages.Any(p => p.IsOnProduction()) )  ? PayPalClientIdProduction :
						AppMain.Customer.PrimaryRole.Packages.Any(p => !p.IsOnProduction()) ? PayPalClientIdSandbox : PayPalClientIdProduction;
				    
				return PayPalClientIdProduction;
			}
		}

		public static string BackgrounVideoSource
		{
			get
			{
				// Next(0,7) yields 0 to 6. A 3 is mapped to 0 and a 6 to 2, so files 0 and 2 each
				// come up with a chance of 2/7, files 1, 4 and 5 each 1/7, and file 3 never.
				var index = new Random().Next(0,7);
				switch (index)
				{
					case 3:
						index = 0;
						break;
					case 6:
						index = 2;
						break;
				}
				return LocalHyperMediaContainer.GetAndroidVideoUri( "login/challenged_login_"+ index+".mp4");
			}
		}
	}
}
