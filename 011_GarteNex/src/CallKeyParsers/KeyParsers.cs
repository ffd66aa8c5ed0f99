using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using GarteNex.Shared.Call;

namespace CallKeyParsers
{
    /// <summary>
    /// Holds the parsers for call keys, built once in the static constructor from KeyModule
    /// combinators and exposed as read-only fields.
    /// </summary>
    internal static class KeyParsers
    {
        /// <summary>
        /// Matches one delimiter character and discards it, returning Unit.
        /// </summary>
        internal static readonly Parser<ReadOnlyMemory<char>, Unit> DelimiterParser;

        /// <summary>
        /// Parses the full text form, in order: the portSipSession prefix, a delimiter, an employee
        /// GUID, a delimiter, an instance GUID, a delimiter and an integer.
        /// </summary>
        internal static readonly Parser<ReadOnlyMemory<char>, Key> KeyParser;

        /// <summary>
        /// Refers to the parser already held by KeyModule rather than the session-key parser built
        /// locally in the constructor.
        /// </summary>
        internal static readonly Parser<ReadOnlyMemory<char>, Key> PortSipSessionKeyParser;

        /// <summary>
        /// Each parser is built from the ones before it, so the order of these steps matters.
        /// </summary>
        static KeyParsers()
        {
            var delimiterCharParser = new Parser<ReadOnlyMemory<char>, char>(
                new KeyModule.CharParser(KeyModule.delimiter));
            // This public delimiter parser wraps the local char parser, while the chains below use
            // KeyModule.delimiterParser directly.
            DelimiterParser = new Parser<ReadOnlyMemory<char>, Unit>(
                new KeyModule.CharSkipParser(delimiterCharParser));

            var prefixParser = new Parser<ReadOnlyMemory<char>, string>(
                new KeyModule.StringPrefixParser(KeyModule.portSipSession));

            var employeeKeyParser = new Parser<ReadOnlyMemory<char>, Employee.Key>(
                new KeyModule.EmployeeKeyParser(Parser.Char.Guid));
            var instanceParser = new Parser<ReadOnlyMemory<char>, PortSipSession.Instance>(
                new KeyModule.PortSipInstanceParser(Parser.Char.Guid));
            // The nested tuples record each sequenced step; the Unit slots hold the skipped
            // delimiters.
            var instanceAfterDelimiter = new Parser<ReadOnlyMemory<char>, (Unit, PortSipSession.Instance)>(
                new KeyModule.InstanceAfterUnitParser(KeyModule.delimiterParser, instanceParser));
            var employeeAndInstance = new Parser<ReadOnlyMemory<char>, (Employee.Key, (Unit, PortSipSession.Instance))>(
                new KeyModule.KeyThenInstanceParser(employeeKeyParser, instanceAfterDelimiter));
            // This maps the pair of employee key and instance into a PortSipSession.Key.
            var portSipKeyParser = new Parser<ReadOnlyMemory<char>, PortSipSession.Key>(
                new KeyModule.PortSipKeyParser(employeeAndInstance));

            var int32Parser = new Parser<ReadOnlyMemory<char>, int>(
                new KeyModule.Int32Parser(Parser.Char.Integer));
            // The integer must fit in Int32 before it becomes a PortSipSession.Number.
            var numberParser = new Parser<ReadOnlyMemory<char>, PortSipSession.Number>(
                new KeyModule.PortSipNumberParser(int32Parser));
            var numberAfterDelimiter = new Parser<ReadOnlyMemory<char>, (Unit, PortSipSession.Number)>(
                new KeyModule.NumberAfterUnitParser(KeyModule.delimiterParser, numberParser));
            var keyAndNumber = new Parser<ReadOnlyMemory<char>, (PortSipSession.Key, (Unit, PortSipSession.Number))>(
                new KeyModule.KeyThenNumberParser(portSipKeyParser, numberAfterDelimiter));

            var sessionKeyParser = new Parser<ReadOnlyMemory<char>, PortSipSessionKey>(
                new KeyModule.PortSipSessionKeyParser(keyAndNumber));
            var sessionKeyAfterDelimiter = new Parser<ReadOnlyMemory<char>, (Unit, PortSipSessionKey)>(
                new KeyModule.SessionKeyAfterUnitParser(KeyModule.delimiterParser, sessionKeyParser));
            // The prefix string must come first, before the delimiter and the session key.
            var prefixedSessionKey = new Parser<ReadOnlyMemory<char>, (string, (Unit, PortSipSessionKey))>(
                new KeyModule.StringThenSessionKeyParser(prefixParser, sessionKeyAfterDelimiter));

            // This discards the prefix and delimiter and wraps the session key as a Key.
            KeyParser = new Parser<ReadOnlyMemory<char>, Key>(
                new KeyModule.KeyFromPortSipSessionParser(prefixedSessionKey));

            PortSipSessionKeyParser = KeyModule.portSipSessionParser;
        }
    }
}
