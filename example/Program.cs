// The start: loads the scene, then takes one command a line from standard input, each followed by a frame.
Scene.Build();

string Line;

while ((Line = System.Console.ReadLine()) != null)
{
    Scene.Command(Line);
}
