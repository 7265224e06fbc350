/// <summary>
/// The shift zone a car is in: Nill after a shift, then Early, Good, Perfect or Bad by percent of
/// the gear's threshold.
/// </summary>
public enum shiftState { Nill, Perfect, Good, Bad, Early }
