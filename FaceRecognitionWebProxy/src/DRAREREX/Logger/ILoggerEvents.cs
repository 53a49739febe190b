/*
 * Declares a single sink that takes one text line per call.
 */
using System.Windows.Forms;

namespace DRAREREX.Logger
{
 interface ILoggerEvents
 {
  void WriteLine(string message);
 }
}
