namespace NorneRix.DataObjects
{
	/// <summary>
	/// A photo made from an upload (UploadId); its Id is the resource id of the stored photo.
	/// </summary>
	public class Photo : IdentityDataObject
	{
		public string UploadId { get; set; }
		public PhotoFormat Format { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
	}
}
