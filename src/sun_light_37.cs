/// <summary>
/// Drives a robot on motors B and C through a fixed route. It first rolls forward while recording
/// the lowest and highest readings of the light sensors on ports 2 and 3, then steers by the
/// difference of those readings rescaled to 0–100. All state lives in static fields shared by _Main
/// and the helpers, so sen1, sen2, line and gotoline depend on the calibration loop having set the
/// min/max fields and gray first. Turns spin until a sensor reading falls to a threshold, gotoline
/// counts num low readings, tocolor creeps until port 4 reports 4 or 5, and open/close move motor
/// D.
/// </summary>
internal sealed class _SmallBasicProgram {
	/// <summary>
	/// Proportional steering gain: each unit of u moves 0.4 of power from one drive motor to the
	/// other.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive k;
	/// <summary>
	/// Calibration bounds for port 2. They start at 100 and 0, so the first percent reading
	/// replaces both, and sen1 divides by max1 - min1.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive min1;
	private static Microsoft.SmallBasic.Library.Primitive max1;
	/// <summary>
	/// Calibration bounds for port 3, used by sen2 in the same way.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive min2;
	private static Microsoft.SmallBasic.Library.Primitive max2;
	/// <summary>
	/// Loop counter for gotoline, running from 1 up to num inclusive.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive i;
	/// <summary>
	/// Chooses between the two route variants in _Main. It is set once, to 1.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive sun;
	/// <summary>
	/// Number of low readings gotoline must count before it returns; it is set right before each
	/// call.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive num;
	/// <summary>
	/// Becomes 1 once the raw window test in a following loop succeeds, which ends that loop.
	/// Nothing sets it back to 0.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive marker;
	/// <summary>
	/// Mean of the two sensors' range midpoints. It serves as the base motor power and is also
	/// printed on the display.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive gray;
	/// <summary>
	/// Raw port 4 value captured by tocolor after it stops; the values 5 and 4 select the final
	/// leg.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive col;
	/// <summary>
	/// These hold raw percent readings during calibration, and the 0–100 rescaled values once sen1
	/// and sen2 have run.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive s1;
	private static Microsoft.SmallBasic.Library.Primitive s2;
	/// <summary>
	/// Loop flag for tocolor, set to 1 when port 4 reads 4 or 5.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive found;
	/// <summary>
	/// Steering error s1 - s2. A positive value raises B's power and lowers C's.
	/// </summary>
	private static Microsoft.SmallBasic.Library.Primitive u;
	internal static void _Main() {
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		k = (Microsoft.SmallBasic.Library.Primitive)0.4;
		min1 = (Microsoft.SmallBasic.Library.Primitive)100d;
		max1 = (Microsoft.SmallBasic.Library.Primitive)0d;
		min2 = (Microsoft.SmallBasic.Library.Primitive)100d;
		max2 = (Microsoft.SmallBasic.Library.Primitive)0d;
		i = (Microsoft.SmallBasic.Library.Primitive)0d;
		sun = (Microsoft.SmallBasic.Library.Primitive)1d;
		num = (Microsoft.SmallBasic.Library.Primitive)0d;
		marker = (Microsoft.SmallBasic.Library.Primitive)0d;
		gray = (Microsoft.SmallBasic.Library.Primitive)0d;
		col = (Microsoft.SmallBasic.Library.Primitive)0d;
		// Port 4 is put in mode 2 and ports 2 and 3 in mode 0 before any read. The later
		// ReadRawValue and ReadPercent calls read in these modes.
		SmallBasicEV3Extension.Sensor.SetMode((Microsoft.SmallBasic.Library.Primitive)4d, (Microsoft.SmallBasic.Library.Primitive)2d);
		SmallBasicEV3Extension.Sensor.SetMode((Microsoft.SmallBasic.Library.Primitive)2d, (Microsoft.SmallBasic.Library.Primitive)0d);
		SmallBasicEV3Extension.Sensor.SetMode((Microsoft.SmallBasic.Library.Primitive)3d, (Microsoft.SmallBasic.Library.Primitive)0d);
		while (true) {
			// Calibration pass: drive at 40 until the average count of B and C reaches 300
			// degrees, widening each sensor's min/max with every sample. Example: port 2 readings
			// of 12, 55 and 9 leave min1 = 9 and max1 = 55.
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((SmallBasicEV3Extension.Motor.GetCount((Microsoft.SmallBasic.Library.Primitive)"B") + SmallBasicEV3Extension.Motor.GetCount((Microsoft.SmallBasic.Library.Primitive)"c")) / (Microsoft.SmallBasic.Library.Primitive)2d < (Microsoft.SmallBasic.Library.Primitive)300d))) {
				break;
			}
			s1 = SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)2d);
			s2 = SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)3d);
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((s1 < min1))) {
				min1 = s1;
			}
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((s1 > max1))) {
				max1 = s1;
			}
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((s2 < min2))) {
				min2 = s2;
			}
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((s2 > max2))) {
				max2 = s2;
			}
			// StartSync is reissued on every pass, so the motors keep running while samples are
			// taken.
			SmallBasicEV3Extension.Motor.StartSync((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)40d, (Microsoft.SmallBasic.Library.Primitive)40d);
		}
		SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"true");
		// Averages the two range midpoints. Example: min1 10, max1 70, min2 12, max2 68 give (40 +
		// 40) / 2 = 40.
		gray = ((max1 + min1) / (Microsoft.SmallBasic.Library.Primitive)2d + (max2 + min2) / (Microsoft.SmallBasic.Library.Primitive)2d) / (Microsoft.SmallBasic.Library.Primitive)2d;
		SmallBasicEV3Extension.LCD.Clear();
		// Shows gray at position 40,40 before the route continues.
		SmallBasicEV3Extension.LCD.Text((Microsoft.SmallBasic.Library.Primitive)2d, (Microsoft.SmallBasic.Library.Primitive)40d, (Microsoft.SmallBasic.Library.Primitive)40d, (Microsoft.SmallBasic.Library.Primitive)2d, gray);
		Microsoft.SmallBasic.Library.Program.Delay((Microsoft.SmallBasic.Library.Primitive)50d);
		// First variant: count two low readings, turn left, then follow until the raw port 2
		// reading falls strictly between 25 and 32.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(sun == (Microsoft.SmallBasic.Library.Primitive)1d)) {
			num = (Microsoft.SmallBasic.Library.Primitive)2d;
			gotoline();
			left();
			while (true) {
				if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((marker < (Microsoft.SmallBasic.Library.Primitive)1d))) {
					break;
				}
				sen1();
				sen2();
				// With gray 40, s1 = 60 and s2 = 40 give u = 20, so C gets 40 - 8 = 32 and B gets
				// 40 + 8 = 48.
				u = s1 - s2;
				SmallBasicEV3Extension.Motor.StartPower((Microsoft.SmallBasic.Library.Primitive)"C", gray - u * k);
				SmallBasicEV3Extension.Motor.StartPower((Microsoft.SmallBasic.Library.Primitive)"B", gray + u * k);
				// The window uses ReadPercent directly, not the rescaled s1, so 25 and 32 are on
				// the sensor's own scale. Port 2 is read twice, and both reads must land in the
				// window.
				if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)2d) > (Microsoft.SmallBasic.Library.Primitive)25d), (SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)2d) < (Microsoft.SmallBasic.Library.Primitive)32d)))) {
					marker = (Microsoft.SmallBasic.Library.Primitive)1d;
				}
			}
			SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"true");
		}
		else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(sun == (Microsoft.SmallBasic.Library.Primitive)2d)) {
			// Mirror variant: six low readings, a right turn, and the window test on port 3
			// instead of port 2.
			num = (Microsoft.SmallBasic.Library.Primitive)6d;
			gotoline();
			right();
			while (true) {
				if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((marker < (Microsoft.SmallBasic.Library.Primitive)1d))) {
					break;
				}
				sen1();
				sen2();
				u = s1 - s2;
				SmallBasicEV3Extension.Motor.StartPower((Microsoft.SmallBasic.Library.Primitive)"C", gray - u * k);
				SmallBasicEV3Extension.Motor.StartPower((Microsoft.SmallBasic.Library.Primitive)"B", gray + u * k);
				if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)3d) > (Microsoft.SmallBasic.Library.Primitive)25d), (SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)3d) < (Microsoft.SmallBasic.Library.Primitive)32d)))) {
					marker = (Microsoft.SmallBasic.Library.Primitive)1d;
				}
			}
			SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"true");
		}
		// Backs up 80 degrees in two steps around open(). around() then spins until port 2 reads
		// 13 or less.
		SmallBasicEV3Extension.Motor.Move((Microsoft.SmallBasic.Library.Primitive)"BC", -(Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)40d, (Microsoft.SmallBasic.Library.Primitive)"true");
		open();
		SmallBasicEV3Extension.Motor.Move((Microsoft.SmallBasic.Library.Primitive)"BC", -(Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)80d, (Microsoft.SmallBasic.Library.Primitive)"true");
		around();
		// Follows the line until raw port 3 drops to 14 or below. line() only sets motor power, so
		// this loop supplies the repetition and the stop test.
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)3d) > (Microsoft.SmallBasic.Library.Primitive)14d))) {
				break;
			}
			line();
		}
		SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"true");
		// Each variant moves forward, turns, gives a short spin the opposite way to that turn (15
		// or 23 degrees), then counts low readings.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(sun == (Microsoft.SmallBasic.Library.Primitive)1d)) {
			SmallBasicEV3Extension.Motor.Move((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)40d, (Microsoft.SmallBasic.Library.Primitive)80d, (Microsoft.SmallBasic.Library.Primitive)"true");
			right();
			SmallBasicEV3Extension.Motor.MoveSync((Microsoft.SmallBasic.Library.Primitive)"BC", -(Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)15d, (Microsoft.SmallBasic.Library.Primitive)"true");
			num = (Microsoft.SmallBasic.Library.Primitive)1d;
			gotoline();
		}
		else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(sun == (Microsoft.SmallBasic.Library.Primitive)2d)) {
			SmallBasicEV3Extension.Motor.Move((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)40d, (Microsoft.SmallBasic.Library.Primitive)70d, (Microsoft.SmallBasic.Library.Primitive)"true");
			left();
			SmallBasicEV3Extension.Motor.MoveSync((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)20d, -(Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)23d, (Microsoft.SmallBasic.Library.Primitive)"true");
			num = (Microsoft.SmallBasic.Library.Primitive)5d;
			gotoline();
		}
		// Common leg: turn left, spin back 27 degrees, then follow the line for an average of 70
		// degrees.
		left();
		SmallBasicEV3Extension.Motor.MoveSync((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)20d, -(Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)27d, (Microsoft.SmallBasic.Library.Primitive)"true");
		// The loop below compares absolute counts against 70, so the counts must be zeroed here
		// first.
		SmallBasicEV3Extension.Motor.ResetCount((Microsoft.SmallBasic.Library.Primitive)"BC");
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((SmallBasicEV3Extension.Motor.GetCount((Microsoft.SmallBasic.Library.Primitive)"B") + SmallBasicEV3Extension.Motor.GetCount((Microsoft.SmallBasic.Library.Primitive)"c")) / (Microsoft.SmallBasic.Library.Primitive)2d < (Microsoft.SmallBasic.Library.Primitive)70d))) {
				break;
			}
			line();
		}
		SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"true");
		// tocolor creeps forward until port 4 reports 4 or 5 and stores the value in col. close()
		// then turns motor D back 100 degrees.
		tocolor();
		close();
		SmallBasicEV3Extension.Motor.Move((Microsoft.SmallBasic.Library.Primitive)"BC", -(Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)50d, (Microsoft.SmallBasic.Library.Primitive)"true");
		around();
		// Same follow-until-port-3-low step as before, run after the second around().
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)3d) > (Microsoft.SmallBasic.Library.Primitive)14d))) {
				break;
			}
			line();
		}
		SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"true");
		// Forward 85 degrees, a right turn and a 15 degree opposite spin, the same approach used
		// by the first variant.
		SmallBasicEV3Extension.Motor.Move((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)40d, (Microsoft.SmallBasic.Library.Primitive)85d, (Microsoft.SmallBasic.Library.Primitive)"true");
		right();
		SmallBasicEV3Extension.Motor.MoveSync((Microsoft.SmallBasic.Library.Primitive)"BC", -(Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)15d, (Microsoft.SmallBasic.Library.Primitive)"true");
		// col selects the last leg. For 5: count nine low readings, turn right, follow 550 degrees
		// of average count, drive 200 more and open. For 4: count two low readings only. Any other
		// value skips straight to the end.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(col == (Microsoft.SmallBasic.Library.Primitive)5d)) {
			num = (Microsoft.SmallBasic.Library.Primitive)9d;
			gotoline();
			right();
			SmallBasicEV3Extension.Motor.MoveSync((Microsoft.SmallBasic.Library.Primitive)"BC", -(Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)15d, (Microsoft.SmallBasic.Library.Primitive)"true");
			// Zeroed so the 550 degree limit is measured from this point.
			SmallBasicEV3Extension.Motor.ResetCount((Microsoft.SmallBasic.Library.Primitive)"BC");
			while (true) {
				if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(((SmallBasicEV3Extension.Motor.GetCount((Microsoft.SmallBasic.Library.Primitive)"B") + SmallBasicEV3Extension.Motor.GetCount((Microsoft.SmallBasic.Library.Primitive)"c")) / (Microsoft.SmallBasic.Library.Primitive)2d < (Microsoft.SmallBasic.Library.Primitive)550d))) {
					break;
				}
				line();
			}
			SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"true");
			SmallBasicEV3Extension.Motor.Move((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)20d, (Microsoft.SmallBasic.Library.Primitive)200d, (Microsoft.SmallBasic.Library.Primitive)"true");
			open();
		}
		else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(col == (Microsoft.SmallBasic.Library.Primitive)4d)) {
			num = (Microsoft.SmallBasic.Library.Primitive)2d;
			gotoline();
		}
		Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}
	/// <summary>
	/// Spins in place at 30 (B back, C forward) for a fixed 120 degrees without braking. It then
	/// keeps spinning until raw port 3 reads 13 or less, and brakes. Because the fixed part runs
	/// before the sensor is checked, a low reading at the start does not end the turn at once.
	/// </summary>
	internal static void left() {
		SmallBasicEV3Extension.Motor.MoveSync((Microsoft.SmallBasic.Library.Primitive)"BC", -(Microsoft.SmallBasic.Library.Primitive)30d, (Microsoft.SmallBasic.Library.Primitive)30d, (Microsoft.SmallBasic.Library.Primitive)120d, (Microsoft.SmallBasic.Library.Primitive)"false");
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)3d) > (Microsoft.SmallBasic.Library.Primitive)13d))) {
				break;
			}
			SmallBasicEV3Extension.Motor.StartSync((Microsoft.SmallBasic.Library.Primitive)"BC", -(Microsoft.SmallBasic.Library.Primitive)30d, (Microsoft.SmallBasic.Library.Primitive)30d);
		}
		SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"bc", (Microsoft.SmallBasic.Library.Primitive)"true");
	}
	/// <summary>
	/// Mirror of left(): B forward, C back, stopping on port 2 instead of port 3.
	/// </summary>
	internal static void right() {
		SmallBasicEV3Extension.Motor.MoveSync((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)30d, -(Microsoft.SmallBasic.Library.Primitive)30d, (Microsoft.SmallBasic.Library.Primitive)120d, (Microsoft.SmallBasic.Library.Primitive)"false");
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)2d) > (Microsoft.SmallBasic.Library.Primitive)13d))) {
				break;
			}
			SmallBasicEV3Extension.Motor.StartSync((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)30d, -(Microsoft.SmallBasic.Library.Primitive)30d);
		}
		SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"true");
	}
	/// <summary>
	/// Same pattern as right() but at power 40, with a 140 degree fixed spin, stopping when port 2
	/// reads 13 or less.
	/// </summary>
	internal static void around() {
		SmallBasicEV3Extension.Motor.MoveSync((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)40d, -(Microsoft.SmallBasic.Library.Primitive)40d, (Microsoft.SmallBasic.Library.Primitive)140d, (Microsoft.SmallBasic.Library.Primitive)"false");
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)2d) > (Microsoft.SmallBasic.Library.Primitive)13d))) {
				break;
			}
			SmallBasicEV3Extension.Motor.StartSync((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)40d, -(Microsoft.SmallBasic.Library.Primitive)40d);
		}
		SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"true");
	}
	/// <summary>
	/// Turns motor D 100 degrees forward at 50 and brakes. close() turns it the same 100 degrees
	/// back.
	/// </summary>
	internal static void open() {
		SmallBasicEV3Extension.Motor.Move((Microsoft.SmallBasic.Library.Primitive)"D", (Microsoft.SmallBasic.Library.Primitive)50d, (Microsoft.SmallBasic.Library.Primitive)100d, (Microsoft.SmallBasic.Library.Primitive)"true");
	}
	internal static void close() {
		SmallBasicEV3Extension.Motor.Move((Microsoft.SmallBasic.Library.Primitive)"D", -(Microsoft.SmallBasic.Library.Primitive)50d, (Microsoft.SmallBasic.Library.Primitive)100d, (Microsoft.SmallBasic.Library.Primitive)"true");
	}
	/// <summary>
	/// Restarts B and C at power 15 on each pass and reads port 4's first raw value. The loop ends
	/// once that value is 4 or 5; it then brakes and reads port 4 again into col.
	/// </summary>
	internal static void tocolor() {
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(found != (Microsoft.SmallBasic.Library.Primitive)1d)) {
				break;
			}
			SmallBasicEV3Extension.Motor.StartPower((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)15d);
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(SmallBasicEV3Extension.Sensor.ReadRawValue((Microsoft.SmallBasic.Library.Primitive)4d, (Microsoft.SmallBasic.Library.Primitive)0d) == (Microsoft.SmallBasic.Library.Primitive)4d)) {
				found = (Microsoft.SmallBasic.Library.Primitive)1d;
			}
			else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(SmallBasicEV3Extension.Sensor.ReadRawValue((Microsoft.SmallBasic.Library.Primitive)4d, (Microsoft.SmallBasic.Library.Primitive)0d) == (Microsoft.SmallBasic.Library.Primitive)5d)) {
				found = (Microsoft.SmallBasic.Library.Primitive)1d;
			}
		}
		SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"true");
		col = SmallBasicEV3Extension.Sensor.ReadRawValue((Microsoft.SmallBasic.Library.Primitive)4d, (Microsoft.SmallBasic.Library.Primitive)0d);
	}
	/// <summary>
	/// Rescales port 2 to the calibrated range. With min1 10 and max1 70, a reading of 40 gives 100
	/// * 30 / 60 = 50. Readings outside the range give values below 0 or above 100.
	/// </summary>
	internal static void sen1() {
		s1 = (Microsoft.SmallBasic.Library.Primitive)100d * (SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)2d) - min1) / (max1 - min1);
	}
	/// <summary>
	/// Same rescaling for port 3 using min2 and max2.
	/// </summary>
	internal static void sen2() {
		s2 = (Microsoft.SmallBasic.Library.Primitive)100d * (SmallBasicEV3Extension.Sensor.ReadPercent((Microsoft.SmallBasic.Library.Primitive)3d) - min2) / (max2 - min2);
	}
	/// <summary>
	/// One proportional steering step. It returns at once, so callers loop around it and check
	/// their own stop condition.
	/// </summary>
	internal static void line() {
		sen1();
		sen2();
		u = s1 - s2;
		SmallBasicEV3Extension.Motor.StartPower((Microsoft.SmallBasic.Library.Primitive)"C", gray - u * k);
		SmallBasicEV3Extension.Motor.StartPower((Microsoft.SmallBasic.Library.Primitive)"B", gray + u * k);
	}
	/// <summary>
	/// Follows the line num times. Each time it runs until a rescaled reading goes low, then coasts
	/// and drives 90 degrees more before the next count. A num of 0 or less returns at once.
	/// </summary>
	internal static void gotoline() {
		i = (Microsoft.SmallBasic.Library.Primitive)1d;
		while (true) {
			if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((i <= num))) {
				break;
			}
			// Fresh readings before the inner test, since s1 and s2 may still hold values from the
			// previous pass.
			sen1();
			sen2();
			while (true) {
				// Exits when any of three clauses fails: s1 ≤ 10 with s2 ≥ 80, s1 ≥ 8 with s2 ≤
				// 10, or both ≤ 10. Example: s1 = 5, s2 = 90 fails the first clause and stops. s1
				// = 50, s2 = 40 keeps all three true and keeps following.
				if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_And(Microsoft.SmallBasic.Library.Primitive.op_Or((s1 > (Microsoft.SmallBasic.Library.Primitive)10d), (s2 < (Microsoft.SmallBasic.Library.Primitive)80d)), Microsoft.SmallBasic.Library.Primitive.op_Or((s1 < (Microsoft.SmallBasic.Library.Primitive)8d), (s2 > (Microsoft.SmallBasic.Library.Primitive)10d))), Microsoft.SmallBasic.Library.Primitive.op_Or((s1 > (Microsoft.SmallBasic.Library.Primitive)10d), (s2 > (Microsoft.SmallBasic.Library.Primitive)10d))))) {
					break;
				}
				sen1();
				sen2();
				u = s1 - s2;
				SmallBasicEV3Extension.Motor.StartPower((Microsoft.SmallBasic.Library.Primitive)"C", gray - u * k);
				SmallBasicEV3Extension.Motor.StartPower((Microsoft.SmallBasic.Library.Primitive)"B", gray + u * k);
			}
			// Stops without braking. The 90 degree Move then carries the robot forward, so the
			// next count starts its test from a new position.
			SmallBasicEV3Extension.Motor.Stop((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)"FALSE");
			SmallBasicEV3Extension.Motor.Move((Microsoft.SmallBasic.Library.Primitive)"BC", (Microsoft.SmallBasic.Library.Primitive)30d, (Microsoft.SmallBasic.Library.Primitive)90d, (Microsoft.SmallBasic.Library.Primitive)"true");
			i += (Microsoft.SmallBasic.Library.Primitive)1d;
		}
	}
}
