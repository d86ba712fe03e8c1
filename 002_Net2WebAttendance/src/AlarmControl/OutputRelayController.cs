/*
 * Keeps a relay output in step with the boolean Active through the driver's read and write calls.
 * In direct mode, the constructor does not read the relay, and each set writes the value.
 * Otherwise, the constructor reads the relay once, and each set reads it again, reports any
 * difference from the last known value, and writes only when the relay differs from the request.
 * Output holds that last known value. For an entry that is not valid, setting Active only stores
 * the flag.
 */
using System;
using log4net;
using a;
using App.Resources;
using App.Visitors;
using B;

namespace AlarmControl
{
    public class OutputRelayController
    {
        private static readonly ILog _logger = LogManager.GetLogger(StringTable.Resource143());

        private AccessDriver _driver;

        private ScoreEntry _entry;

        /// <summary>
        /// Taken from entry.IsVisible; it chooses between write-only control and read-compare-write
        /// control.
        /// </summary>
        private bool _directMode;

        /// <summary>
        /// Last value written or read; in direct mode it stays false until the first set.
        /// </summary>
        private bool _output;

        /// <summary>
        /// Makes the first direct-mode set log even when the value equals the initial _output.
        /// </summary>
        private bool _outputReported;

        private bool _active;

        public OutputRelayController(AccessDriver driver, ScoreEntry entry)
        {
            _driver = driver;
            _entry = entry;
            _directMode = entry.IsVisible;

            if (entry.IsValid)
            {
                if (_directMode)
                {
                    _logger.InfoFormat(StringTable.Resource131(), entry.ToString());
                    return;
                }

                // Count minus one is passed as the output index, so a Count of 1 addresses index
                // 0.
                _output = _driver.A(entry.Label, (short)(entry.Count - 1));
                _logger.InfoFormat(StringTable.Resource132(), entry.ToString(), _output);
                return;
            }

            _logger.Info(StringTable.Resource133());
        }

        public bool Active
        {
            get => _active;
            set
            {
                _active = value;
                try
                {
                    if (!_entry.IsValid)
                    {
                        return;
                    }

                    short outputIndex = (short)(_entry.Count - 1);

                    if (_directMode)
                    {
                        // Written on every set, whether or not the value changed; only the log is
                        // limited to changes.
                        _driver.A(_entry.Label, outputIndex, Active, -1);
                        if (!_outputReported || Active != _output)
                        {
                            _outputReported = true;
                            _output = Active;
                            _logger.DebugFormat(StringTable.Resource134(), Active ? StringTable.Resource136() : StringTable.Resource135(), _entry.ToString());
                        }
                    }
                    else
                    {
                        bool currentOutput = _driver.A(_entry.Label, outputIndex);
                        // A difference means the relay was changed elsewhere since our last write.
                        // It is reported and taken as the relay's state, and the relay is then set to
                        // the requested value anyway.
                        if (_output != currentOutput)
                        {
                            string msg = string.Format(StringTable.Resource137(), currentOutput, _output, _entry.ToString());
                            _logger.Warn(msg);
                            ErrorReporter.A(60, string.Format(StringTable.Resource138(), _entry.ToString()), msg);
                            _output = currentOutput;
                        }

                        // Writes only when the read state differs from the request, so setting the
                        // current value again leaves the relay untouched.
                        if (currentOutput && !Active)
                        {
                            _driver.A(_entry.Label, outputIndex, false, -1);
                            _output = false;
                            _logger.DebugFormat(StringTable.Resource139(), _entry.ToString());
                        }
                        else if (!currentOutput && Active)
                        {
                            _driver.A(_entry.Label, outputIndex, true, -1);
                            _output = true;
                            _logger.DebugFormat(StringTable.Resource140(), _entry.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed read or write is logged and reported; Active keeps the new value
                    // while _output keeps whatever was last recorded.
                    string msg = string.Format(StringTable.Resource141(), _entry.ToString(), ex.Message);
                    _logger.Error(msg);
                    ErrorReporter.A(60, StringTable.Resource142(), msg);
                }
            }
        }

        public bool Output => _output;
    }
}
