/*
 * Plain value holding a row, column and step, plus an IsSet flag.
 */
namespace XProtocol.Schedule {
	public struct HighlightStepInfo {
		public bool IsSet { get; set; }
		public int Row { get; set; }
		public int Col { get; set; }
		public int Step { get; set; }
	}
}
