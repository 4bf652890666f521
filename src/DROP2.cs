/// <summary>
/// The SCP-714 dropper for inventory slot 2.
/// </summary>
public class DROP2 : Scp714Dropper
{
}
