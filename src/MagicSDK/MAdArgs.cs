/*
 * Plain holders of ad settings, one class per kind of ad; each has an empty constructor and one
 * that takes every field in the order the fields are declared.
 */
namespace MagicSDK {
// Online ad settings read by MFineBootDataHelper; a default-constructed one has everything at 0 (off).
public class MGlobalInterAdArgs {
	public float cdSeconds;
	public int rate;

	public MGlobalInterAdArgs () {
	}

	public MGlobalInterAdArgs (float cdSeconds, int rate) {
		this.cdSeconds = cdSeconds;
		this.rate = rate;
	}
}

public class MPauseInterAdArgs {
	public int open;

	public MPauseInterAdArgs () {
	}

	public MPauseInterAdArgs (int open) {
		this.open = open;
	}
}

public class MOverInterAdArgs {
	public int open;

	public MOverInterAdArgs () {
	}

	public MOverInterAdArgs (int open) {
		this.open = open;
	}
}

public class MFightBannerAdArgs {
	public int open;

	public MFightBannerAdArgs () {
	}

	public MFightBannerAdArgs (int open) {
		this.open = open;
	}
}

public class MFreeVideoAdArgs {
	public int open;
	public float cdSeconds;
	public int timesMax;

	public MFreeVideoAdArgs () {
	}

	public MFreeVideoAdArgs (int open, float cdSeconds, int timesMax) {
		this.open = open;
		this.cdSeconds = cdSeconds;
		this.timesMax = timesMax;
	}
}

public class MReviveVideoAdArgs {
	public int open;
	public int revivevideoCd;

	public MReviveVideoAdArgs () {
	}

	/// <summary>
	/// Both parameters are int, so passing revivevideoCd and open in the wrong order still compiles
	/// without any error.
	/// </summary>
	public MReviveVideoAdArgs (int open, int revivevideoCd) {
		this.open = open;
		this.revivevideoCd = revivevideoCd;
	}
}

public class MLoginVideoAdArgs {
	public int open;

	public MLoginVideoAdArgs () {
	}

	public MLoginVideoAdArgs (int open) {
		this.open = open;
	}
}

public class MOverVideoAdArgs {
	public int open;
	public float cdSeconds;
	public int timeNumb;
	public int timesMax;

	public MOverVideoAdArgs () {
	}

	/// <summary>
	/// The order is open, cdSeconds, timeNumb, timesMax; timeNumb and timesMax are both int, so the
	/// compiler will not catch them being swapped.
	/// </summary>
	public MOverVideoAdArgs (int open, float cdSeconds, int timeNumb, int timesMax) {
		this.open = open;
		this.cdSeconds = cdSeconds;
		this.timeNumb = timeNumb;
		this.timesMax = timesMax;
	}
}

}
