// Does the Python host's part for HostPython: runs RandomBit on a new simulator and prints the bit.
using System;
using Microsoft.Quantum.Simulation.Simulators;

using var simulator = new QuantumSimulator();
Console.WriteLine(HostPython.RandomBit.Run(simulator).Result);
