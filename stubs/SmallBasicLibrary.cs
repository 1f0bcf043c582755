// Replacement for Microsoft Small Basic's runtime library (SmallBasicLibrary), which no package registry serves:
// only the members that src/sun_light_37.cs calls.
using System;
using System.Globalization;
using System.Threading;

namespace Microsoft.SmallBasic.Library {
	// Small Basic's one value type: a text, which is a number when it reads as one; the empty value counts as 0.
	public struct Primitive {
		private readonly string text;
		private Primitive(string text) {
			this.text = text;
		}
		internal Primitive(decimal number) : this(number.ToString("0.############################", CultureInfo.InvariantCulture)) {
		}
		private Primitive(bool value) : this(value ? "True" : "False") {
		}
		private bool TryNumber(out decimal number) {
			number = 0;
			return string.IsNullOrEmpty(text) || decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		}
		internal decimal Number {
			get {
				TryNumber(out decimal number);
				return number;
			}
		}
		private static int Compare(Primitive a, Primitive b) {
			return a.TryNumber(out decimal x) && b.TryNumber(out decimal y) ? x.CompareTo(y) : string.Compare(a.text, b.text, StringComparison.OrdinalIgnoreCase);
		}
		public static implicit operator Primitive(double number) => new Primitive((decimal)number);
		public static implicit operator Primitive(string text) => new Primitive(text);
		public static Primitive operator +(Primitive a, Primitive b) => new Primitive(a.Number + b.Number);
		public static Primitive operator -(Primitive a, Primitive b) => new Primitive(a.Number - b.Number);
		public static Primitive operator *(Primitive a, Primitive b) => new Primitive(a.Number * b.Number);
		public static Primitive operator /(Primitive a, Primitive b) => new Primitive(a.Number / b.Number);
		public static Primitive operator -(Primitive a) => new Primitive(-a.Number);
		public static Primitive operator <(Primitive a, Primitive b) => new Primitive(Compare(a, b) < 0);
		public static Primitive operator >(Primitive a, Primitive b) => new Primitive(Compare(a, b) > 0);
		public static Primitive operator <=(Primitive a, Primitive b) => new Primitive(Compare(a, b) <= 0);
		public static Primitive operator >=(Primitive a, Primitive b) => new Primitive(Compare(a, b) >= 0);
		public static Primitive operator ==(Primitive a, Primitive b) => new Primitive(Compare(a, b) == 0);
		public static Primitive operator !=(Primitive a, Primitive b) => new Primitive(Compare(a, b) != 0);
		public static Primitive op_And(Primitive a, Primitive b) => new Primitive(ConvertToBoolean(a) && ConvertToBoolean(b));
		public static Primitive op_Or(Primitive a, Primitive b) => new Primitive(ConvertToBoolean(a) || ConvertToBoolean(b));
		public static bool ConvertToBoolean(Primitive value) => string.Equals(value.text, "True", StringComparison.OrdinalIgnoreCase);
		public override string ToString() => text ?? "";
	}

	public static class Program {
		public static void Delay(Primitive milliSeconds) {
			Thread.Sleep((int)milliSeconds.Number);
		}
	}

	public static class TextWindow {
		// Waits for a key only once the text window is shown, and this replacement never shows it.
		public static void PauseIfVisible() {
		}
	}
}

namespace Microsoft.SmallBasic.Library.Internal {
	// A program with no window has nothing to set up or tear down.
	public static class SmallBasicApplication {
		public static void BeginProgram() {
		}
		public static void EndProgram() {
		}
	}
}
