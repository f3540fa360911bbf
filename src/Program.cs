/*
 * Runs an interactive console loop that reads a line of text, shows it encrypted with
 * Utils.Encrypt, and on request decrypts that same result with Utils.Decrypt. Control moves
 * between two labels with goto: back restarts from the prompt, and back2 shows the current
 * ciphertext again. When any command-line argument is given, Main only sets the title and colour
 * and returns.
 */
using System;

namespace ConsoleApp1
{
    class Program
    {
        static void Main(string[] args)
        {
        // Target of the goto from the decrypt screen, so restarting here also sets the title and
        // colour again.
        back:
            Console.Title = "Encrypt & Decrypt querystring values using AES 256 - Made by devuser#0000";
            Console.ForegroundColor = ConsoleColor.Red;
            if (args.Length < 1)
            {
                Utils.PrintLogo();

                // Writes the prompt one character at a time, 35 ms apart, as a typing effect.
                foreach (char b in "\n[»] Enter the text to encrypt <3.")
                {
                    Console.Write(b.ToString());
                    System.Threading.Thread.Sleep(35);
                }

                Console.Write("\n  » ");
                string txt = Console.ReadLine();
                Console.Clear();

                Utils.PrintLogo();
                string encryptText = Utils.Encrypt(txt);

            // Re-entered after any key other than x or d, so the same ciphertext is shown again
            // without encrypting anew.
            back2:
                Console.WriteLine("[!] TEXT has been encrypted.");
                Console.Write("  » " + encryptText);
                Console.WriteLine("\n\n[»] Now with this encryption you can do a lot of things \n(Ex: Save files with encryption and descrypt the files in the software.");
                Console.WriteLine("\n[!] Press [x] to kill the process | Press [d] to decrypt the TEXT.");

                // x ends the process and d decrypts; any other key skips the switch and falls
                // through to the redraw below.
                switch (Console.ReadKey().KeyChar)
                {
                    case 'x':
                        Environment.Exit(0);
                        break;
                    case 'd':
                        Console.Clear();
                        Utils.PrintLogo();

                        // Decrypts the string just produced, so this round trip shows the text
                        // originally typed.
                        string decryptText = Utils.Decrypt(encryptText);

                        Console.WriteLine("[!] TEXT has been decrypted.");
                        Console.Write("  » " + decryptText);

                        Console.WriteLine("\n\n[!] Press [x] to kill the process | Press [d] to encrypt new TEXT.");
                        switch (Console.ReadKey().KeyChar)
                        {
                            case 'x':
                                Environment.Exit(0);
                                break;
                            case 'd':
                                System.Threading.Thread.Sleep(20);
                                Console.Clear();
                                goto back;
                        }
                        // Reached on any key other than x or d on the decrypt screen, which ends
                        // Main.
                        return;
                }

                System.Threading.Thread.Sleep(20);
                Console.Clear();

                goto back2;
            }
        }
    }
}
