/*
 * Data holder for a single free-text note.
 */
namespace NorneRix.Framework
{
	public class Note
	{
		public Note ()
		{
		}

		public string Contents { get; set; }
	}
}
