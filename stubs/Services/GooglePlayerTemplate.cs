// Stand-in for the device plug-in's GooglePlayerTemplate: the signed-in player.
public class GooglePlayerTemplate
{
}
