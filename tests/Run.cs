using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's start on typed commands, as a user does, and reads what it wrote.
public static class Run
{
	// a fresh start with these products bought at the store
	public static List<string> Start (string commands, params string[] bought) {
		Host.Reset();
		foreach (string product in bought) BillingStore.markBought(product);
		return Then(commands);
	}

	// goes on from where the run stopped
	public static List<string> Then (string commands) {
		Program.Run(new StringReader(commands));
		return Host.output;
	}

	// into a paid mode: bought at the store, bought again through the popup, then selected
	public static List<string> Into (string select, string product, string language) {
		return Start("language " + language + "\npress " + select + "\nwait 0.3\nhold butBuy 3.1\npress " + select + "\nwait 1.3", product);
	}

	// the time of the first line with this text from that time on, or -1
	public static double At (this List<string> lines, string text, double from = 0) {
		foreach (string line in lines) {
			int space = line.IndexOf(' ');
			double time = double.Parse(line.Substring(0, space), CultureInfo.InvariantCulture);
			if (time >= from - 0.0001 && line.Substring(space + 1) == text) return time;
		}
		return -1;
	}

	public static bool Has (this List<string> lines, string text, double from = 0) { return lines.At(text, from) >= 0; }
}
