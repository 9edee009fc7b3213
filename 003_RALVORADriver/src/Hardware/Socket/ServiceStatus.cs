/*
 * Turns numeric service status codes from the instrument into pairs of messages, one localized for
 * the user and one for audit records, and raises a HardwareException when a status is not success.
 * A static dictionary, filled once when the class is first used, maps each known code to a Message
 * holding both texts. The two lookup methods read that table and fall back to the number itself
 * for codes it lacks, so neither throws on an unmapped value. Check builds on those lookups by
 * joining a caller-supplied message template with the status text before throwing.
 */
using System.Collections.Generic;
using System.Globalization;
using RALVORA.Common.i18n;
using MELVIDOR.GC.Exception;

namespace RALVORA.Driver.Hardware.Socket
{
    /// <summary>
    /// Holds no state but the private status table, which the methods here only read after
    /// initialization.
    /// </summary>
    internal static class ServiceStatus
    {
        /// <summary>
        /// Keys are the enum members cast to uint so they can be compared directly with raw status
        /// numbers. If two enum members shared a value, the Add calls of this initializer would
        /// throw when the class is first used.
        /// </summary>
        private static Dictionary<uint, Message> m_StatusToString = new Dictionary<uint, Message>()
                {
                    { (uint)Constants.ServiceStatus.SUCCESS, new Message(i18n.Success , AuditMessageResources.Success) },
                    { (uint)Constants.ServiceStatus.FAILURE, new Message(i18n.Failure, AuditMessageResources.Failure) },
                    { (uint)Constants.ServiceStatus.INVALID_CONN_CLASS, new Message(i18n.InvalidConnectionClass, AuditMessageResources.InvalidConnectionClass) },
                    { (uint)Constants.ServiceStatus.CONN_POOL_EXHAUSTED, new Message(i18n.ConnectionPoolExhausted, AuditMessageResources.ConnectionPoolExhausted) },
                    { (uint)Constants.ServiceStatus.CONN_NOT_ESTABLISHED, new Message(i18n.ConnectionNotEstablished, AuditMessageResources.ConnectionNotEstablished) },
                    { (uint)Constants.ServiceStatus.CONN_ALREADY_EXISTS, new Message(i18n.ConnectionAlreadyExists, AuditMessageResources.ConnectionAlreadyExists) },
                    { (uint)Constants.ServiceStatus.INVALID_HNDL_ID, new Message(i18n.InvalidHandleID, AuditMessageResources.InvalidHandleID) },
                    { (uint)Constants.ServiceStatus.NON_CONTROLLER_WRITE, new Message(i18n.WriteAttemptByNonController, AuditMessageResources.WriteAttemptByNonController) },
                    { (uint)Constants.ServiceStatus.INVALID_CHN_ID, new Message(i18n.InvalidChannelID, AuditMessageResources.InvalidChannelID) },
                    { (uint)Constants.ServiceStatus.INVALID_CAT_ID, new Message(i18n.InvalidComponentCategoryID, AuditMessageResources.InvalidComponentCategoryID) },
                    { (uint)Constants.ServiceStatus.INVALID_TYP_ID, new Message(i18n.InvalidComponentTypeID, AuditMessageResources.InvalidComponentTypeID) },
                    { (uint)Constants.ServiceStatus.INVALID_MTHD_NMBR, new Message(i18n.InvalidMethodNumber, AuditMessageResources.InvalidMethodNumber) },
                    { (uint)Constants.ServiceStatus.INVALID_STP_NMBR, new Message(i18n.InvalidStepNumber, AuditMessageResources.InvalidStepNumber) },
                    { (uint)Constants.ServiceStatus.MAX_STEPS_EXCEEDED, new Message(i18n.MaximumAllowableStepsExceeded, AuditMessageResources.MaximumAllowableStepsExceeded) },
                    { (uint)Constants.ServiceStatus.INVALID_PRM_ID, new Message(i18n.InvalidParameterID, AuditMessageResources.InvalidParameterID) },
                    { (uint)Constants.ServiceStatus.MORE_THAN_UPPER_LMT, new Message(i18n.DesiredValueGreaterThanUpperLimit, AuditMessageResources.DesiredValueGreaterThanUpperLimit) },
                    { (uint)Constants.ServiceStatus.LESS_THAN_LOWER_LMT, new Message(i18n.DesiredValueLessthanLowerLimit, AuditMessageResources.DesiredValueLessthanLowerLimit) },
                    { (uint)Constants.ServiceStatus.INVALID_PRG_ID, new Message(i18n.InvalidProgramID, AuditMessageResources.InvalidProgramID) },
                    { (uint)Constants.ServiceStatus.INVALID_CMD_ID, new Message(i18n.InvalidCommandID, AuditMessageResources.InvalidCommandID) },
                    { (uint)Constants.ServiceStatus.CMD_NOT_A_ALLOW, new Message(i18n.CommandNotAllowedInThisState, AuditMessageResources.CommandNotAllowedInThisState) },
                    { (uint)Constants.ServiceStatus.RESERVED_PRM_ID, new Message(i18n.ReservedParameterID, AuditMessageResources.ReservedParameterID) },
                    { (uint)Constants.ServiceStatus.PROGM_IS_EMPTY, new Message(i18n.ProgramIsEmpty, AuditMessageResources.ProgramIsEmpty) },
                    { (uint)Constants.ServiceStatus.COMP_IS_NOT_PRESENT, new Message(i18n.ComponentNotPresent, AuditMessageResources.ComponentNotPresent) },
                    { (uint)Constants.ServiceStatus.GC_LOCKED_BY_PASS, new Message(i18n.GCIsLockedByPassword,AuditMessageResources.GCIsLockedByPassword) },
                    { (uint)Constants.ServiceStatus.REMOTE_DISABLED, new Message(i18n.RemoteControlIsDisabled, AuditMessageResources.RemoteControlIsDisabled) },
                    { (uint)Constants.ServiceStatus.REMOTE_WRITE_NOT_ALLOW, new Message(i18n.WriteToConfigNotAllowedByRemote, AuditMessageResources.WriteToConfigNotAllowedByRemote) },
                    { (uint)Constants.ServiceStatus.NO_DATA_LOCK, new Message(i18n.UnableToGetDataLock, AuditMessageResources.UnableToGetDataLock) },
                    { (uint)Constants.ServiceStatus.FIX_APPLICATION_FAILURE, new Message(i18n.ApplicationFailure, AuditMessageResources.ApplicationFailure) },
                    { (uint)Constants.ServiceStatus.FIX_BYTES_TO_FOLLOWINVALID, new Message(i18n.BytesToFollowInvalid, AuditMessageResources.BytesToFollowInvalid) },
                    { (uint)Constants.ServiceStatus.FIX_CONNECTION_HANDLE_INVALID, new Message(i18n.ConnectionHandleInvalid, AuditMessageResources.ConnectionHandleInvalid) },
                    { (uint)Constants.ServiceStatus.FIX_SERVICE_ID_INVALID, new Message(i18n.ServiceIDInvalid, AuditMessageResources.ServiceIDInvalid) },
                    { (uint)Constants.ServiceStatus.FIX_MAGIC_NUMBER_INVALID, new Message(i18n.MagicNumberInvalid, AuditMessageResources.MagicNumberInvalid) },
                    { (uint)Constants.ServiceStatus.FIX_SEQUENCE_NUMBER_INVALID, new Message(i18n.SequenceNumberInvalid, AuditMessageResources.SequenceNumberInvalid) },
                    { (uint)Constants.ServiceStatus.FIX_SOCKET_ERROR, new Message(i18n.SocketError, AuditMessageResources.SocketError) },
                    { (uint)Constants.ServiceStatus.FIX_CONTROLLER_ALREADY_EXISTS, new Message(i18n.AControllerAlreadyExists, AuditMessageResources.AControllerAlreadyExists) },
                    { (uint)Constants.ServiceStatus.FIX_NO_MORE_SESSIONS, new Message(i18n.NoMoreSessions, AuditMessageResources.NoMoreSessions) },
                    { (uint)Constants.ServiceStatus.FIX_SEND_SOCKET_ERROR, new Message(i18n.SendSocketError, AuditMessageResources.SendSocketError) },
                    { (uint)Constants.ServiceStatus.FIX_RECIEVE_SOCKET_ERROR, new Message(i18n.ReceiveSocketError, AuditMessageResources.ReceiveSocketError) },
                    { (uint)Constants.ServiceStatus.FIX_SEND_HEADER_BYTE_COUNT, new Message(i18n.SendHeaderByteCount, AuditMessageResources.SendHeaderByteCount) },
                    { (uint)Constants.ServiceStatus.FIX_RECIEVE_HEADER_BYTE_COUNT, new Message(i18n.ReceiveHeaderByteCount, AuditMessageResources.ReceiveHeaderByteCount) },
                    { (uint)Constants.ServiceStatus.FIX_RECIEVE_BYTE_COUNT, new Message(i18n.ReceiveByteCount, AuditMessageResources.ReceiveByteCount) },
                    { (uint)Constants.ServiceStatus.FIX_NO_MORE_CONNECTIONS_AVAILABLE, new Message(i18n.NoMoreConnectionsAvailable, AuditMessageResources.NoMoreConnectionsAvailable) },
                    { (uint)Constants.ServiceStatus.FIX_CANNOT_CONNECT, new Message(i18n.CannotConnect, AuditMessageResources.CannotConnect) },
                    { (uint)Constants.ServiceStatus.FIX_GET_REQUEST_HDR_BYTE_COUNT, new Message(i18n.GetRequestHdrByteCount, AuditMessageResources.GetRequestHdrByteCount) },
                    { (uint)Constants.ServiceStatus.FIX_GET_REQUEST_BYTE_COUNT, new Message(i18n.GetRequestByteCount, AuditMessageResources.GetRequestByteCount) },
                    { (uint)Constants.ServiceStatus.FIX_GET_REQUEST_SOCKET_ERROR, new Message(i18n.GetRequestSocketError, AuditMessageResources.GetRequestSocketError) },
                    { (uint)Constants.ServiceStatus.FIX_SEND_RESPONSE_BYTE_COUNT, new Message(i18n.SendResponseByteCount, AuditMessageResources.SendResponseByteCount) },
                    { (uint)Constants.ServiceStatus.FIX_SEND_RESPONSE_SOCKET_ERROR, new Message(i18n.SendResponseSocketError, AuditMessageResources.SendResponseSocketError) },
                    { (uint)Constants.ServiceStatus.FIX_LIST_TOO_LONG, new Message(i18n.ListTooLong, AuditMessageResources.ListTooLong) },
                    { (uint)Constants.ServiceStatus.FIX_LIST_ITEM_FAILURE, new Message(i18n.ListItemFailure, AuditMessageResources.ListItemFailure) }
                };

        /// <summary>
        /// Returns the user-facing text for a status code. For example, the SUCCESS code yields the
        /// i18n.Success resource, and a code with no entry comes back as its decimal digits.
        /// </summary>
        public static string ToLocalizableString(uint statusCode)
        {
            // Guarding with ContainsKey keeps the indexer below from throwing KeyNotFoundException
            // for codes the table does not list.
            if (m_StatusToString.ContainsKey(statusCode))
            {
                return m_StatusToString[statusCode].Localizable;
            }

            // Fallback for unknown codes. Formatting a uint with no format string gives plain
            // digits, so the user still sees which status the instrument sent.
            return statusCode.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Audit counterpart of ToLocalizableString. It uses the same table and the same fallback,
        /// but returns the NotLocalizable text of each entry.
        /// </summary>
        public static string ToNotLocalizableString(uint statusCode)
        {
            if (m_StatusToString.ContainsKey(statusCode))
            {
                return m_StatusToString[statusCode].NotLocalizable;
            }

            // The fallback number text is plain digits here too, so both messages built by Check
            // show the same number for an unknown code.
            return statusCode.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Returns silently on success and otherwise throws, so callers can place it straight after
        /// reading a response status. The same args fill both templates, so the localized and audit
        /// templates must use matching placeholders.
        /// </summary>
        public static void Check(uint statusCode, string localizableErrorMessage, string notLocalizableErrorMessage, params object[] args)
        {
            // Only SUCCESS passes. Every other code throws, whether or not it has an entry in the
            // table.
            if (statusCode != (uint)Constants.ServiceStatus.SUCCESS)
            {
                // The caller's template is formatted first and the status text appended after ".
                // ". For example, template "Cannot start method {0}" with args [3] and status
                // INVALID_MTHD_NMBR gives "Cannot start method 3. " followed by the
                // InvalidMethodNumber text. A placeholder index beyond the args count makes
                // string.Format throw FormatException before any HardwareException is raised.
                string localizableMessage = string.Format(CultureInfo.CurrentCulture, "{0}. {1}", string.Format(CultureInfo.CurrentCulture, localizableErrorMessage, args), ToLocalizableString(statusCode));
                // Invariant culture keeps numbers in args formatted the same way in the audit text
                // whatever the user's locale.
                string notLocalizableMessage = string.Format(CultureInfo.InvariantCulture, "{0}. {1}", string.Format(CultureInfo.InvariantCulture, notLocalizableErrorMessage, args), ToNotLocalizableString(statusCode));
                // The exception carries both texts, so the user message and the audit record
                // describe the same failure.
                throw new HardwareException(localizableMessage, notLocalizableMessage);
            }
        }
    }
}
