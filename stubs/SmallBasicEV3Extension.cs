// Replacement for the EV3 extension for Small Basic (SmallBasicEV3Extension), which no package registry serves:
// only the members that src/sun_light_37.cs calls. Its brick is Brick below, a stand-in for the EV3 device.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.SmallBasic.Library;

namespace SmallBasicEV3Extension {
	// Stand-in for the EV3 brick, simulated in the process: motors A-D turn speed/10 degrees each time the brick is polled,
	// the sensors read the course file named by EV3_COURSE at the odometer's distance, and what the brick does is logged.
	internal static class Brick {
		internal static readonly decimal[] Counts = new decimal[4];
		private static readonly decimal[] speeds = new decimal[4];
		// Half the sum of the absolute degrees that B and C have turned.
		private static decimal odometer;
		// Rows of "distance p1 p2 p3 p4": from that distance on, sensor port N reads column pN.
		private static readonly decimal[][] course = File.ReadAllLines(Environment.GetEnvironmentVariable("EV3_COURSE"))
			.Where(line => line.Trim() != "" && !line.StartsWith("#"))
			.Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(column => decimal.Parse(column, CultureInfo.InvariantCulture)).ToArray())
			.ToArray();
		internal static int[] Ports(Primitive ports) => ports.ToString().ToUpperInvariant().Select(letter => letter - 'A').ToArray();
		// Runs each named motor at its own speed, or all of them at the one speed given.
		internal static void Run(Primitive ports, params Primitive[] speed) {
			int[] named = Ports(ports);
			for (int i = 0; i < named.Length; i++) {
				speeds[named[i]] = speed[Math.Min(i, speed.Length - 1)].Number;
			}
		}
		private static void Turn(int port, decimal degrees) {
			Counts[port] += degrees;
			if (port == 1 || port == 2) {
				odometer += Math.Abs(degrees) / 2;
			}
		}
		// Turns the fastest named motor by degrees and the others in proportion to their own speeds, then stops them.
		internal static void Move(Primitive ports, Primitive degrees, params Primitive[] speed) {
			Run(ports, speed);
			int[] named = Ports(ports);
			decimal fastest = named.Max(port => Math.Abs(speeds[port]));
			foreach (int port in named) {
				Turn(port, degrees.Number * speeds[port] / fastest);
			}
			Run(ports, 0d);
		}
		internal static void Poll() {
			for (int port = 0; port < speeds.Length; port++) {
				Turn(port, speeds[port] / 10);
			}
		}
		internal static Primitive Read(Primitive port) {
			Poll();
			return new Primitive(course.Last(row => row[0] <= odometer)[(int)port.Number]);
		}
		internal static Primitive Log(string text) {
			Console.WriteLine(string.Create(CultureInfo.InvariantCulture, $"[{odometer,6:0}] {text}"));
			return default;
		}
	}

	public static class Motor {
		public static Primitive GetCount(Primitive port) {
			Brick.Poll();
			return new Primitive(Brick.Counts[Brick.Ports(port)[0]]);
		}
		public static Primitive StartPower(Primitive ports, Primitive power) {
			Brick.Run(ports, power);
			return default;
		}
		public static Primitive StartSync(Primitive ports, Primitive speed1, Primitive speed2) {
			Brick.Run(ports, speed1, speed2);
			return default;
		}
		/// <summary>
		/// The brake argument is ignored here, unlike the EV3 extension, where it decides whether
		/// the motors hold or coast.
		/// </summary>
		public static Primitive Stop(Primitive ports, Primitive brake) {
			Brick.Run(ports, 0d);
			return Brick.Log(string.Create(CultureInfo.InvariantCulture, $"Motor.Stop {ports} (B {Brick.Counts[1]:0}, C {Brick.Counts[2]:0})"));
		}
		public static Primitive Move(Primitive ports, Primitive speed, Primitive degrees, Primitive brake) {
			Brick.Move(ports, degrees, speed);
			return Brick.Log($"Motor.Move {ports} {speed} {degrees}");
		}
		public static Primitive MoveSync(Primitive ports, Primitive speed1, Primitive speed2, Primitive degrees, Primitive brake) {
			Brick.Move(ports, degrees, speed1, speed2);
			return Brick.Log($"Motor.MoveSync {ports} {speed1} {speed2} {degrees}");
		}
		public static Primitive ResetCount(Primitive ports) {
			foreach (int port in Brick.Ports(ports)) {
				Brick.Counts[port] = 0;
			}
			return default;
		}
	}

	public static class Sensor {
		public static Primitive SetMode(Primitive port, Primitive mode) => Brick.Log($"Sensor.SetMode {port}: {mode}");
		public static Primitive ReadPercent(Primitive port) => Brick.Read(port);
		/// <summary>
		/// The index is ignored, so this reads the same as ReadPercent, unlike the EV3 extension.
		/// </summary>
		public static Primitive ReadRawValue(Primitive port, Primitive index) => Brick.Read(port);
	}

	public static class LCD {
		public static Primitive Clear() => Brick.Log("LCD.Clear");
		public static Primitive Text(Primitive color, Primitive x, Primitive y, Primitive font, Primitive text) => Brick.Log($"LCD.Text {x},{y}: {text}");
	}
}
