using System;

sealed class IntValueHolder : AbstractValue {
  int number;
  public int GetValue() {
    return number;
  }

  public void SetValue(int value) {
    number = value;
  }

  public override ValueKind Kind() {
    return ValueKind.Int;
  }
  public override ValueBase2 Combine(ValueBase2 d) {
    fo(d.fo());
    ValueKind A_0 = d.Kind();
    if (A_0 == ValueKind.Int) {
      SetValue(((IntValueHolder)d).GetValue());
    }
    else {
      throw new ArgumentOutOfRangeException();
    }
    return this;
  }
  public override ValueBase2 __na9de017abfaf70d7a7552963() {
    IntValueHolder A_0 = new IntValueHolder();
    A_0.SetValue(number);
    A_0.fo(fo());
    return A_0;
  }
}
