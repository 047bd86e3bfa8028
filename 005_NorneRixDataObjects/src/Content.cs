/*
 * Describes one piece of photo, video or text content, with its size, format, rotation, resource
 * ids and URLs. Clone builds a new instance field by field, and ToString writes a null id or URL
 * as empty text.
 */
using System;

namespace NorneRix.DataObjects
{
	public class Content : IdentityDataObject
	{
	    public ContentType Type { get; set; }

        public string Text { get; set; }

		public string ResourceId { get; set; }

		public string ResourceNodeId { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public ContentFormat Format { get; set; }

		public double Rotation { get; set; }

		public string Url { get; set; }

		public string HlsUrl { get; set; }

		public string Mp4Url { get; set; }

		public string ThumbnailUrl { get; set; }

		/// <summary>
		/// Copies the id, timestamps, type, text, size, format, rotation and resource ids; Url,
		/// HlsUrl, Mp4Url and ThumbnailUrl are not assigned, so they stay null in the copy.
		/// </summary>
		public Content Clone()
		{
			return new Content
			{
				Id = Id,
				Created = Created,
				LastUpdated = LastUpdated,
				Type = Type,
				Text = Text,
				Width = Width,
				Height = Height,
				Format = Format,
				Rotation = Rotation,
				ResourceId = ResourceId,
				ResourceNodeId = ResourceNodeId
			};
		}

		public override string ToString()
		{
            return String.Format("{0}, Type: {1}, ResourceId: {2}, Node Id : {3}, Url : {4}", base.ToString(), Type, ResourceId ?? "", ResourceNodeId ?? "", Url ?? "");
		}
	}
}
