/*
 * Event data that pairs an audit level with its message text; the constructor sets both, and
 * internal code can change either afterward.
 */
using System;

using Dionex.Chromeleon.Symbols;

namespace RALVORA.Driver.Control
{
	internal class AuditMessageEventArgs : EventArgs
	{
		public AuditMessageEventArgs(AuditLevel auditLevel, String message)
		{
			Level = auditLevel;
			Message = message;
		}

		internal AuditLevel Level { get; set; }

		internal String Message { get; set; }
    }
}
