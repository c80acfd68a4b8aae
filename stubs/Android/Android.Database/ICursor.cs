// Stand-in for Mono.Android's Android.Database.ICursor: the rows a query answers.
using Android.Runtime;

namespace Android.Database
{
	[Register ("android/database/Cursor", DoNotGenerateAcw = true)]
	public interface ICursor : IJavaObject
	{
		bool MoveToFirst ();

		int GetColumnIndex (string columnName);

		int GetInt (int columnIndex);
	}
}
