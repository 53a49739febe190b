/*
 * Search pack entry: a parsed template, its id and its working-set index.
 */
using Dranetec.FRsdk;
using System;

namespace Dranetec8Plugin
{
    internal class FirInfo
    {
        public Guid Id;
        public FIR Fir;
        public int Number;
    }
}
