Scene scene = new Scene();
Console.WriteLine(scene.Print());
string command;
while ((command = Console.ReadLine()) != null)
{
    Console.WriteLine(scene.Do(command));
}
