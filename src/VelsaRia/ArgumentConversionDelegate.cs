/*
 * Signature for a converter that turns a string argument into an object of the requested target
 * type.
 */
using System;

namespace VelsaRia
{
    internal delegate Object ArgumentConversionDelegate(Type conversionTarget, string argument);
}
