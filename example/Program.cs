// The start: runs the scene on the lines of standard input.
var scene = new Scene();
for (string line; (line = System.Console.ReadLine()) != null;)
{
    scene.Run(line);
    System.Console.WriteLine(scene.Status());
}
