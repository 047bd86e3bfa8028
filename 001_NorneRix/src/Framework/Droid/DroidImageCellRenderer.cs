/*
 * Builds list rows for FormsImageCell on Android as a FrameLayout holding a title, a detail line
 * and an image view, each placed by margins taken from the cell's position properties. GetCellCore
 * reuses a recycled row when the list hands one back and otherwise builds one with CreateNewCell.
 * In both cases it then finds the children by their fixed ids and fills in the text and the cell's
 * FormsImageView. Positions, colours and fonts are set only when a row is built, while text and
 * image are refreshed on every call.
 */
using Android.Widget;
using Android.Content;
using Android.Util;
using Android.Graphics;
using Android.Graphics.Drawables;

using NorneRix.Framework;
using NorneRix.Framework.Droid;
using NorneRix.Proxies;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Views;
using NORDEMEX.SDK.Auto.Android;


[assembly: ExportRenderer(typeof(FormsImageCell), typeof(DroidImageCellRenderer))]
namespace NorneRix.Framework.Droid
{
   public class DroidImageCellRenderer : CellRenderer
    {
        /// <summary>
        /// Fixed view ids used to find the children inside a row; FindViewById searches only within
        /// that row.
        /// </summary>
        static int TitleID = 1;
		static int SubTitleID = 2;
		static int ImageID = 3;
        static int DefaultImageID = 4;
		static int ImageFrameID = 4;
		
		/// <summary>
		/// Private FrameLayout subtype that marks a row built by this renderer, so convertView can
		/// be type-tested for reuse.
		/// </summary>
		class resuableFrameLayoutCell : FrameLayout
		{
			public resuableFrameLayoutCell(Context context):base(context)
			{
				
			}
			
		}
		/// <summary>
		/// Converts a Forms value to pixels in scaled-pixel units, so the result follows both
		/// screen density and the user's font scale; 10 at density 2 with font scale 1.0 gives 20.
		/// The float result is truncated to int.
		/// </summary>
		int ScaleDPToNative(double pos, Context context)
    	{
	        int scale = (int)TypedValue.ApplyDimension (ComplexUnitType.Sp, (float)pos, context.Resources.DisplayMetrics);
	        return scale;
    	}
		
	
        protected override Android.Views.View GetCellCore (Cell item, Android.Views.View convertView, ViewGroup parent, Context context)
        {
            FormsImageCell imageCell = item as FormsImageCell;
            
			resuableFrameLayoutCell resuableFrameLayout;
            FrameLayout fl = null;
            
            // A convertView of any other type gives null here, and a new row is built.
            resuableFrameLayout = convertView as resuableFrameLayoutCell;

            if (resuableFrameLayout != null)
            { 
                fl = resuableFrameLayout;
            }            

            if (fl == null) {
				fl = CreateNewCell(imageCell, parent, context);
            }

            if (fl != null)
            {
                // Each child lookup is null-checked before its value is set.
                TextView title = fl.FindViewById(TitleID) as TextView;
                if (title != null)
                {
                    title.Text = imageCell.Text;
                }

                TextView subTitle = fl.FindViewById(SubTitleID) as TextView;
                if (subTitle != null)
                {
                    subTitle.Text = imageCell.Detail;
                }
			
			 // If there is an image.
			    DroidImageViewRenderer newImageView = fl.FindViewById(ImageID) as DroidImageViewRenderer;
				
                if (newImageView != null)
                {
				    // Binds the cell's FormsImageView to the row's image renderer; on a recycled
				    // row this replaces the element it showed before.
				    newImageView.SetElement(imageCell.FormsImageView);
                }
            }
            
            return fl;
        }
		
		private resuableFrameLayoutCell CreateNewCell (FormsImageCell formsElement, ViewGroup parent, Context context){
			
			resuableFrameLayoutCell resuableFrameLayout = null;
			
            resuableFrameLayout = new resuableFrameLayoutCell(context);
            // A Default BackgroundColor leaves the row background unchanged.
            if (formsElement.BackgroundColor != global::Xamarin.Forms.Color.Default)
            {
                resuableFrameLayout.SetBackgroundColor(formsElement.BackgroundColor.ToAndroid());
            }
			
			// Add the title.
            FrameLayout.LayoutParams titleFrameLayoutParamsTitle;
            TextView titleTextView = new TextView(context);
			
            titleTextView.SetTextColor(formsElement.TextColor.ToAndroid());
            SetFont(titleTextView, formsElement.Font);
			
            // The title fills the row, and its left and top margins come from TextPosition, so X
            // and Y act as insets.
            titleFrameLayoutParamsTitle = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);			
            titleFrameLayoutParamsTitle.Gravity = GravityFlags.Top | GravityFlags.FillHorizontal;
			titleFrameLayoutParamsTitle.LeftMargin = ScaleDPToNative(formsElement.TextPosition.X,context);			
			titleFrameLayoutParamsTitle.TopMargin = ScaleDPToNative(formsElement.TextPosition.Y,context);
                  
            titleTextView.Id = TitleID;

            resuableFrameLayout.AddView(titleTextView, titleFrameLayoutParamsTitle);
            
			// Add the sub-title.
			FrameLayout.LayoutParams titleFrameLayoutParamsSubtitle;
            TextView subTitleTextView = new TextView(context);
			
            subTitleTextView.SetTextColor(formsElement.DetailColor.ToAndroid());

			SetFont(subTitleTextView, formsElement.DetailFont);
			
            titleFrameLayoutParamsSubtitle = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			titleFrameLayoutParamsSubtitle.Gravity = GravityFlags.Top | GravityFlags.FillHorizontal;
			titleFrameLayoutParamsSubtitle.LeftMargin = ScaleDPToNative(formsElement.DetailPosition.X,context);			
			titleFrameLayoutParamsSubtitle.TopMargin = ScaleDPToNative(formsElement.DetailPosition.Y, context);
            

            subTitleTextView.Id = SubTitleID;
            resuableFrameLayout.AddView(subTitleTextView, titleFrameLayoutParamsSubtitle);
       
            // The image renderer is created with no element; GetCellCore attaches one later
            // through SetElement.
            DroidImageViewRenderer imageView = new DroidImageViewRenderer();
			imageView.Id = ImageID;
			
						
			// Size and offset come from the FormsImageView's Bounds as they are when the row is
			// built; Bounds of 40 by 40 at (8, 4) at density 2 give an 80 by 80 pixel view with 16
			// and 8 pixel margins.
			FrameLayout.LayoutParams param = new FrameLayout.LayoutParams(ScaleDPToNative(formsElement.FormsImageView.Bounds.Width,context), ScaleDPToNative(formsElement.FormsImageView.Bounds.Height,context));
			param.Gravity = GravityFlags.Top | GravityFlags.Left;
			param.LeftMargin = ScaleDPToNative(formsElement.FormsImageView.Bounds.X,context);			
			param.TopMargin = ScaleDPToNative(formsElement.FormsImageView.Bounds.Y,context);
			
			resuableFrameLayout.AddView(imageView,param);
			resuableFrameLayout.SetForegroundGravity(GravityFlags.Fill);		
			
			return resuableFrameLayout;
			
		}
		
		/// <summary>
		/// The Default font is skipped so the TextView keeps the platform font.
		/// </summary>
		private void SetFont(TextView textView, Font font)
		{
			// Check to see if we are using the system font.
			if (font != Font.Default)
			{
				RendererHelper.SetTextViewFont(textView, font);
			}
		}
		
		/// <summary>
		/// Builds a DroidImageView from a name. The name is lower-cased and looked up as a drawable
		/// resource in the app package; a match becomes the DefaultImage, and otherwise the string
		/// becomes the Url. A null source returns null.
		/// </summary>
		private DroidImageView GetExtendedImage (string imageSource, Context context){
			
			DroidImageView extendedSaImageView = null;
			
			// Verify if the image source does exist.
			if (imageSource != null)
            {
				string attributeValue = imageSource;
				attributeValue = attributeValue.ToLower();
				
				// Get the id of the resource.
				int imageResId = context.Resources.GetIdentifier(attributeValue, "drawable", context.PackageName);
				
				// Built with the app's main activity instead of the context passed in.
				extendedSaImageView = new DroidImageView(NorneRix.App.Droid.MainActivity.Activity);		
				extendedSaImageView.HideProgressBar();
				extendedSaImageView.Id = ImageID;
				
				// GetIdentifier returns 0 when no drawable has that name, so 0 selects the Url
				// branch.
				if (imageResId != 0)
                {
                    ImageView imageView = new ImageView(context);
                    imageView.SetImageResource(imageResId);                    
                    extendedSaImageView.DefaultImage = imageView;
                }
                else
                {
					extendedSaImageView.Url = attributeValue;
				}
                
			}

			return extendedSaImageView;
		}
			
    }
}
