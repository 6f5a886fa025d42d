public class ArrayHelper
{
	/// <summary>
	/// Gives a copy of the array with the object added at its end.
	/// </summary>
	public static void AddObjectToArray<T>(T obj, T[] array, out T[] result) {
		result = new T[array.Length + 1];
		array.CopyTo(result, 0);
		result[array.Length] = obj;
	}
}
