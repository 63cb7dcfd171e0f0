// Stands in for the fighting engine: its main component under the global name the arena adds it by.
public class UFE : Custom.UFE.UFE
{
}
