/*
 * Contract for a disposable destination that receives batches of LogEntry values and is set up
 * from an XML element and from option strings.
 */
using SwissArmyKnife.Log.AppLog.Enums;
using System;
using System.Collections.Generic;
using System.Xml;

namespace SwissArmyKnife.Log.AppLog.Interfaces
{
    public interface ILogSink: IDisposable
    {
        void Log(IEnumerable<LogEntry> logs);
        void Configure(XmlElement xmlElement);
        void Change(string[] options);
    }
}
