/*
 * Turns a server Response whose message is a JSON object into an SDKError and decides whether to
 * show it to the user. FromResponse reads Code and Message from the parsed object. ShowError maps
 * known codes to a titled message or a forced update prompt and reports whether anything was
 * shown.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;

using Xamarin;
using NorneRix.Proxies;
using NorneRix.Communication;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class SDKError
    {
        public long? Code;
        public String Message = "Error not specified";

        public SDKError()
        {
        }

        /// <summary>
        /// 	Factory method to create an SDKError from a Response object.
        /// </summary>
        public static SDKError FromResponse(Response response)
        {
            Dictionary<String, Object> item = null;

            // A parse failure, a null result or an empty object each make the method return null
            // rather than an error object.
            try 
            {
                item = JsonHelper.ToItem<Dictionary<String, Object>>(response.Message);
            }
            catch(Exception)
            {
                item = null;
            }

            if (item == null)
                return null;

            if (item.Count == 0)
                return null;

            var error = new SDKError();

            if (item.ContainsKey ("Code"))
            {
                // Code is set only when the value is a boxed long; any other type, such as a
                // string or an int, leaves it null.
                error.Code = item ["Code"] as long?;
            }

            if (item.ContainsKey ("Message"))
            {
                // A value that is not a string sets Message to null, replacing the default text.
                error.Message = item ["Message"] as String;
            }

            return error;
        }

        /// <summary>
        /// 	Conditionally display the error. Returns True if error displayed. 
        /// </summary>
        public Boolean ShowError()
        {
            Boolean displayed = false;

            // A null Code matches no case, so the method returns false.
            switch (Code) 
            {
                case ErrorCodes.DeviceUnsupportedCode:
                    AppMain.ShowMessage("Device Unsupported", Message, "OK");
                    displayed = true;
                    break;

                case ErrorCodes.EmailConfirmationNeededCode:
                    AppMain.ShowMessage("Email Confirmation Needed", Message, "OK");
                    displayed = true;
                    break;

                case ErrorCodes.NewerAppVersionCode:
                    // The update prompt is posted to the main thread, so true is returned before
                    // the prompt finishes.
                    Device.BeginInvokeOnMainThread (async () => 
                        {
                            await AppMain.ForceUpdate("Newer App Version", Message);
                        });
                    displayed = true;
                    break;

                case ErrorCodes.OSVersionUnsupportedCode:
                    AppMain.ShowMessage("OS Version Unsupported", Message, "OK");
                    displayed = true;
                    break;

                // After that last one, if any provided, it's a generic error. Display it in a prompt and move on.
                case (long)ProxySettings.GenericErrorCode:
                    AppMain.ShowMessage("Error", Message, "OK");
                    displayed = true;
                    break;

                default:
                    break;
            }

            return displayed;
        }
    }
}
