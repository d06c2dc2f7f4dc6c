/*
 * Swaps the current thread's culture for a clone whose decimal separator is a period; Release
 * restores the saved culture on whichever thread calls it.
 */
using System;
using System.Globalization;
using System.Threading;

class CultureLock
{
	CultureInfo _currentCulture;

	public CultureLock()
	{
		var currentCulture = Thread.CurrentThread.CurrentCulture;
		_currentCulture = currentCulture;
		var cultureInfo = (CultureInfo)currentCulture.Clone();
		cultureInfo.NumberFormat.NumberDecimalSeparator = ".";
		Thread.CurrentThread.CurrentCulture = cultureInfo;

		GC.KeepAlive(this);
	}

	public void Release()
	{
		Thread.CurrentThread.CurrentCulture = _currentCulture;
		GC.KeepAlive(this);
	}
}
