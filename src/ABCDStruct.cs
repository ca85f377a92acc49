/*
 * Holds four unsigned 32-bit words, A through D, as one mutable value.
 */
using System;
internal struct ABCDStruct
{
	public UInt32 A;

	public UInt32 B;

	public UInt32 C;

	public UInt32 D;
}
