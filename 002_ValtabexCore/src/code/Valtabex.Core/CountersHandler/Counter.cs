/*
 * A numbered counter that carries one pending action flag and an optional value. Callers mark what
 * should happen to it (read, write, reset, or the IfExists variants) and later query those marks,
 * and SetToBeCompleted puts the flag back to NoAction.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.CountersHandler
{
    public class Counter
    {
        public Counter(int index, CounterFlag flag = CounterFlag.NoAction, int? value = null, string description = null)
        {
            Index = index;
            Value = value;
            Flag = flag;
            // With no description given, one is built from the index, e.g. index 7 gives "Counter
            // 7".
            Description = description ?? $"Counter {Index}";
        }

        public string Description { get; set; }

        public CounterFlag Flag { get; private set; }

        public int Index { get; }

        public int? Value { get; set; }

        public void SetToBeUnavailable()
        {
            Flag = CounterFlag.Unavailable;
        }

        public void SetToBeCompleted()
        {
            // Clears any pending action by returning to NoAction, the same flag a new counter gets
            // by default.
            Flag = CounterFlag.NoAction;
        }

        public void SetToBeWritten(int value)
        {
            // The value is stored together with the Write flag, so a counter marked through this
            // method carries the value to send.
            Value = value;
            Flag = CounterFlag.Write;
        }

        public void SetToBeRead()
        {
            Flag = CounterFlag.Read;
        }
        public void SetToBeReadIfExists()
        {
            Flag = CounterFlag.ReadIfExists;
        }

        public void SetToBeReset()
        {
            Flag = CounterFlag.Reset;
        }

        public void SetToBeResetIfExists()
        {
            Flag = CounterFlag.ResetIfExists;
        }

        public bool ToBeWritten()
        {
            return Flag == CounterFlag.Write;
        }

        public bool ToBeResetIfExists()
        {
            return Flag == CounterFlag.ResetIfExists;
        }

        public bool ToBeReset()
        {
            return Flag == CounterFlag.Reset;
        }

        public bool ShouldBeReset()
        {
            // True for both Reset and ResetIfExists; callers that must tell them apart use
            // ToBeReset or ToBeResetIfExists.
            return ToBeReset() || ToBeResetIfExists();
        }

        public bool ToBeRead()
        {
            return Flag == CounterFlag.Read;
        }
        public bool ToBeReadIfExists()
        {
            return Flag == CounterFlag.ReadIfExists;
        }

        public bool ShouldBeRead()
        {
            // True for both Read and ReadIfExists, mirroring ShouldBeReset.
            return ToBeRead() || ToBeReadIfExists();
        }
        
        public override string ToString()
        {
            // Value is optional: index 3 with value 12 prints "Counter 3. Value: 12", and without
            // a value "Counter 3."; Description is not used here.
            string valueString = string.Empty;
            if (Value.HasValue)
                valueString = $" Value: {Value}";
            return $"Counter {Index}.{valueString}";
        }
    }
}
