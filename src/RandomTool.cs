/// <summary>
/// Random helpers for picking distinct lines of a word list.
/// </summary>
public static class RandomTool
{
	/// <summary>
	/// Returns 0 to n-1 in a random order, so any first entries are distinct indexes.
	/// </summary>
	public static int[] RandomNumber(int n)
	{
		int[] numbers = new int[n];
		for (int i = 0; i < n; i++)
		{
			numbers[i] = i;
		}
		for (int i = n - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			int temp = numbers[i];
			numbers[i] = numbers[j];
			numbers[j] = temp;
		}
		return numbers;
	}
}
