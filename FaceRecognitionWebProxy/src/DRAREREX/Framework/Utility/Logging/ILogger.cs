/*
 * Declares a logger contract that is configured from a file and has Debug, Info, Warn, Error and
 * Fatal levels; each level takes an entry object alone or with an exception.
 */
using System;
using System.Windows.Forms;

namespace DRAREREX.Framework.Utility.Logging
{
 interface ILogger
 {
  /// <summary>
  /// Конфигурирует логгер из файла
  /// </summary>
  /// <param name="configFile">Имя конф. файла</param>
  void Configure(string configFile);

  void Debug(Object logEntry);

  void Debug(Exception t, Object logEntry);

  void Info(Object logEntry);

  void Info(Exception t, Object logEntry);

  void Warn(Object logEntry);

  void Warn(Exception t, Object logEntry);

  void Error(Object logEntry);

  void Error(Exception t, Object logEntry);

  void Fatal(Object logEntry);

  void Fatal(Exception t, Object logEntry);
 }
}
