/*
 * Provides a tracing hook whose calls the compiler removes unless DEBUG is defined.
 */
using System.Diagnostics;

sealed class DebugLog {
  [Conditional("DEBUG")]
  public static void Trace(string name) {}
}
