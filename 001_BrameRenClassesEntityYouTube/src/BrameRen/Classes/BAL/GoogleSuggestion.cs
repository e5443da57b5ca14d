/*
 * Holds one suggestion phrase and returns it from ToString for display.
 */
namespace BrameRen.Classes.BAL
{
	public class GoogleSuggestion
	{
		public string Phrase { get; set; }

		public override string ToString()
		{
			return Phrase;
		}
	}
}
