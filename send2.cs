using System; using System.Runtime.InteropServices;
class S {
  public struct C2 { public UInt32 dwData; public int cbData; public IntPtr lpData; }
  public struct C1 { public IntPtr dwData; public int cbData; public IntPtr lpData; }
  [DllImport("user32", EntryPoint="SendMessageTimeout")] static extern IntPtr T2(IntPtr h, uint m, int w, ref C2 l, uint f, uint t, out UIntPtr r);
  [DllImport("user32", EntryPoint="SendMessage")] static extern int S1(IntPtr h, int m, int w, ref C1 l);
  static void Main(string[] a) { IntPtr h=new IntPtr(long.Parse(a[0])); UIntPtr r;
    var b=System.Text.Encoding.Default.GetBytes("<DTSMessageData>hello 中文</DTSMessageData>"); IntPtr p=Marshal.AllocHGlobal(b.Length); Marshal.Copy(b,0,p,b.Length);
    var c2=new C2{dwData=0xF5A40000,cbData=b.Length,lpData=p}; Console.WriteLine("T2 -> {0}", T2(h,0x4A,5,ref c2,0,5000,out r));
    var c1=new C1{dwData=new IntPtr(1001),cbData=b.Length,lpData=p}; Console.WriteLine("S1 -> {0}", S1(h,0x4A,6,ref c1));
    Console.WriteLine("T2 bad -> {0}", T2(new IntPtr(12345),0x4A,5,ref c2,0,5000,out r));
  }
}
