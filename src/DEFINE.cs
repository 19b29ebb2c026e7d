public class DEFINE {
	public const string SONGOKU = "SONGOKU";
	public const string VEGETA = "VEGETA";

	// Plays between two rate prompts: the first interval while NUM_DONE_RATE is 1 to 3, then the second.
	public const int FIRST_RATE = 3;
	public const int SECOND_RATE = 6;
}
