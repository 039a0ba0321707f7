/*
 * Serializable set of ten boolean key flags, suitable as a tree's TInput.
 */
using System;

[Serializable]
public class TestInput
{
    public TestInput() {}
    public bool key1;
    public bool key2;
    public bool key3;
    public bool key4;
    public bool key5;
    public bool key6;
    public bool key7;
    public bool key8;
    public bool key9;
    public bool key0;
}
