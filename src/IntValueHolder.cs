/*
 * Holds an int as a ValueBase2 value: GetValue boxes it, and SetValue unboxes its argument, so
 * SetValue throws InvalidCastException for anything but a boxed int.
 */
using System;

sealed class IntValueHolder : ValueBase2 {
  int number;
  public override object GetValue() {
    return number;
  }

  public override void SetValue(object value) {
    number = (int)value;
  }

  public override ValueKind Kind {
    get { return ValueKind.Int; }
  }
  /// <summary>
  /// Timestamp is copied before the kind check, so an argument that is not Int still overwrites
  /// Timestamp before the exception is thrown.
  /// </summary>
  public override ValueBase2 Combine(ValueBase2 other) {
    Timestamp = other.Timestamp;
    if (other.Kind == ValueKind.Int) {
      SetValue(((IntValueHolder)other).GetValue());
    }
    else {
      throw new ArgumentOutOfRangeException();
    }
    return this;
  }
  public override ValueBase2 Clone() {
    IntValueHolder copy = new IntValueHolder();
    copy.SetValue(number);
    copy.Timestamp = Timestamp;
    return copy;
  }
}
