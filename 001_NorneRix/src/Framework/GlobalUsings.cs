global using Device = Xamarin.Forms.Device;
