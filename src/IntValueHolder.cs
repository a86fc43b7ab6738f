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
  public override ValueBase2 Combine(ValueBase2 d) {
    Timestamp = d.Timestamp;
    ValueKind A_0 = d.Kind;
    if (A_0 == ValueKind.Int) {
      SetValue(((IntValueHolder)d).GetValue());
    }
    else {
      throw new ArgumentOutOfRangeException();
    }
    return this;
  }
  public override ValueBase2 Clone() {
    IntValueHolder A_0 = new IntValueHolder();
    A_0.SetValue(number);
    A_0.Timestamp = Timestamp;
    return A_0;
  }
}
