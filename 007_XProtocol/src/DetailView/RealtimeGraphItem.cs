/*
 * Pairs one timestamp with a numeric rate, forming a single realtime graph sample.
 */
using System;

namespace XProtocol.DetailView
{
    /// <summary>
    /// As a value type, each assignment copies both fields; defaults are DateTime.MinValue and
    /// zero.
    /// </summary>
    public struct RealtimeGraphItem
    {
        private DateTime _date;
        private double _rate;

        public DateTime Date
        {
            get => _date; set => _date = value;
        }

        public double Rate
        {
            get => _rate; set => _rate = value;
        }
    }
}
