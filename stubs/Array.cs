// Stand-in for UnityScript's Array (UnityScript.Lang): a list that the scripts push to, sort and reverse.
namespace UnityScript.Lang
{
	public class Array : System.Collections.ArrayList
	{
		public void Push (object value)
		{
			Add(value);
		}

		public void sort ()
		{
			Sort();
		}

		public void reverse ()
		{
			Reverse();
		}
	}
}
