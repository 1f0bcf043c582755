/*
 * Runs the built program as its own process for each course file, named through EV3_COURSE, and
 * checks its exit code and the brick's log. The tests cover calibration, line following by
 * crossing counts, the claw's fetch and the delivery by colour. Mission caches each run, so tests
 * on one course share a single process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.SmallBasic.Library;
using Xunit;

// Each mission runs as its own process, as the program keeps its state in static fields: the built program on a course file.
public class MissionTests {
	private static readonly string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
	private static readonly Dictionary<string, (int exit, string[] log)> runs = new Dictionary<string, (int, string[])>();

	// The exit code and the brick's log lines, each led by its odometer; run once per course.
	private static (int exit, string[] log) Mission(string course) {
		// The lock makes the check and the run one step, so concurrent callers for one course
		// start a single process.
		lock (runs) {
			if (!runs.ContainsKey(course)) {
				var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "sun_light_37.dll")) { RedirectStandardOutput = true };
				start.Environment["EV3_COURSE"] = Path.Combine(root, "stubs", course);
				using Process process = Process.Start(start);
				// Waits at most 60 seconds for the output; after that, Result throws instead of
				// hanging the test.
				string output = process.StandardOutput.ReadToEndAsync().WaitAsync(TimeSpan.FromSeconds(60)).Result;
				process.WaitForExit();
				runs[course] = (process.ExitCode, output.Split('\n', StringSplitOptions.RemoveEmptyEntries));
			}
			return runs[course];
		}
	}

	/// <summary>
	/// Brick.Log writes "[{odometer,6:0}] text", so characters 1 to 6 hold the right-aligned
	/// odometer and the event starts at 9: "[  1024] LCD.Clear" gives 1024.
	/// </summary>
	private static int Odometer(string line) => int.Parse(line.Substring(1, 6));
	private static string Event(string line) => line.Substring(9);

	// The crossings that each gotoline counts, in the order of the mission: each ends with a move of 90° past it.
	private static List<int> Crossings(string[] log) {
		// Each crossing move adds to the last group, a Motor.Stop BC keeps it open, and any other
		// line closes a nonempty group: Move, Stop, Move, LCD.Clear gives [2, 0], then [2].
		var counts = new List<int> { 0 };
		foreach (string line in log.Select(Event)) {
			if (line == "Motor.Move BC 30 90") {
				counts[^1]++;
			} else if (!line.StartsWith("Motor.Stop BC") && counts[^1] > 0) {
				counts.Add(0);
			}
		}
		return counts.Where(count => count > 0).ToList();
	}

	[Fact]
	public void MissionRunsToItsEndAndExits0() {
		var (exit, log) = Mission("course-red.txt");
		Assert.Equal(0, exit);
		Assert.Equal("Motor.Move D 50 100", Event(log[^1]));
	}

	[Fact]
	public void CalibrationDrives300DegreesAndShowsGray() {
		string[] log = Mission("course-red.txt").log.Select(Event).ToArray();
		int stop = Array.FindIndex(log, line => line.StartsWith("Motor.Stop"));
		// Both drive motors read 300 to 319 degrees at the first stop.
		Assert.Matches(@"^Motor.Stop BC \(B 3[01]\d, C 3[01]\d\)$", log[stop]);
		Assert.Equal(new[] { "LCD.Clear", "LCD.Text 40,40: 45" }, log.Skip(stop + 1).Take(2));
	}

	[Fact]
	public void LineFollowingCountsEachCrossingAndTurnsSpinToTheLine() {
		string[] log = Mission("course-red.txt").log;
		Assert.Equal(new[] { 2, 1, 9 }, Crossings(log));
		for (int i = 0; i < log.Length; i++) {
			// Each turn of 120 or 140 degrees must be followed by a stop further along the course.
			if (Event(log[i]).EndsWith(" 120") || Event(log[i]).EndsWith(" 140")) {
				Assert.StartsWith("Motor.Stop", Event(log[i + 1]));
				Assert.True(Odometer(log[i + 1]) > Odometer(log[i]), log[i + 1]);
			}
		}
	}

	[Fact]
	public void FetchFindsTheMarkerOpensTheClawAndClosesItPastOtherColours() {
		string[] log = Mission("course-red.txt").log;
		int open = Array.FindIndex(log, line => Event(line) == "Motor.Move D 50 100");
		Assert.InRange(Odometer(log[open - 2]), 1000, 1049);
		// Starting at the move before the claw opens: reverse, open, reverse further, spin.
		Assert.Equal(new[] { "Motor.Move BC -20 40", "Motor.Move D 50 100", "Motor.Move BC -20 80", "Motor.MoveSync BC 40 -40 140" }, log.Skip(open - 1).Take(4).Select(Event));
		int close = Array.FindIndex(log, line => Event(line) == "Motor.Move D -50 100");
		// The claw closes six log lines after the last crossing move.
		Assert.Equal("Motor.Move BC 30 90", Event(log[close - 6]));
		Assert.InRange(Odometer(log[close]), 2090, 2109);
	}

	[Fact]
	public void DeliveryFollowsTheObjectsColour() {
		string[] red = Mission("course-red.txt").log.Select(Event).ToArray();
		Assert.Equal(new[] { "Motor.Move BC 20 200", "Motor.Move D 50 100" }, red[^2..]);
		var (exit, yellow) = Mission("course-yellow.txt");
		Assert.Equal(0, exit);
		Assert.Equal(new[] { 2, 1, 2 }, Crossings(yellow));
		Assert.Equal("Motor.Move BC 30 90", Event(yellow[^1]));
	}

	[Fact]
	public void PrimitiveComputesAndComparesAsSmallBasicDoes() {
		Assert.Equal("4", ((Primitive)0.4 * (Primitive)10d).ToString());
		Assert.Equal("45.5", ((Primitive)91d / (Primitive)2d).ToString());
		// The values compare as numbers; compared as text, "10" would sort before "9".
		Assert.True(Primitive.ConvertToBoolean((Primitive)"10" > (Primitive)"9"));
		// The default Primitive has no text, which reads as the number 0.
		Assert.True(Primitive.ConvertToBoolean(default(Primitive) == (Primitive)0d));
		Assert.True(Primitive.ConvertToBoolean("TRUE"));
		Assert.False(Primitive.ConvertToBoolean(Primitive.op_And("True", Primitive.op_Or("False", "False"))));
	}
}
