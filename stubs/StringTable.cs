/*
 * Stand-in for the program's hidden string tables, whose values are not part of these sources.
 * App.Resources.StringTable answers each entry with the value that the program's .config holds in
 * appSettings under the entry's name (see stubs/App.config), else with the entry's own name.
 * TextTable.StringTable answers each letter entry with its own name. Only the entries that the
 * program calls are here.
 */
namespace App.Resources
{
    internal static class StringTable
    {
        private static string Entry(string name)
        {
            return System.Configuration.ConfigurationManager.AppSettings[name] ?? name;
        }

        internal static string StringEntry0() => Entry(nameof(StringEntry0));
        internal static string StringEntry2() => Entry(nameof(StringEntry2));
        internal static string StringEntry3() => Entry(nameof(StringEntry3));
        internal static string StringEntry4() => Entry(nameof(StringEntry4));
        internal static string StringEntry8() => Entry(nameof(StringEntry8));
        internal static string StringEntry12() => Entry(nameof(StringEntry12));
        internal static string StringEntry14() => Entry(nameof(StringEntry14));
        internal static string StringEntry20() => Entry(nameof(StringEntry20));
        internal static string StringEntry21() => Entry(nameof(StringEntry21));
        internal static string StringEntry22() => Entry(nameof(StringEntry22));
        internal static string StringEntry31() => Entry(nameof(StringEntry31));
        internal static string StringEntry34() => Entry(nameof(StringEntry34));
        internal static string StringEntry45() => Entry(nameof(StringEntry45));
        internal static string StringEntry46() => Entry(nameof(StringEntry46));
        internal static string StringEntry55() => Entry(nameof(StringEntry55));
        internal static string StringEntry56() => Entry(nameof(StringEntry56));
        internal static string StringEntry57() => Entry(nameof(StringEntry57));
        internal static string StringEntry58() => Entry(nameof(StringEntry58));
        internal static string StringEntry59() => Entry(nameof(StringEntry59));
        internal static string StringEntry60() => Entry(nameof(StringEntry60));
        internal static string StringEntry61() => Entry(nameof(StringEntry61));
        internal static string StringEntry62() => Entry(nameof(StringEntry62));
        internal static string StringEntry63() => Entry(nameof(StringEntry63));
        internal static string StringEntry64() => Entry(nameof(StringEntry64));
        internal static string StringEntry65() => Entry(nameof(StringEntry65));
        internal static string StringEntry66() => Entry(nameof(StringEntry66));
        internal static string StringEntry67() => Entry(nameof(StringEntry67));
        internal static string StringEntry68() => Entry(nameof(StringEntry68));
        internal static string StringEntry69() => Entry(nameof(StringEntry69));
        internal static string StringEntry70() => Entry(nameof(StringEntry70));
        internal static string StringEntry71() => Entry(nameof(StringEntry71));
        internal static string StringEntry72() => Entry(nameof(StringEntry72));
        internal static string StringEntry73() => Entry(nameof(StringEntry73));
        internal static string StringEntry74() => Entry(nameof(StringEntry74));
        internal static string StringEntry75() => Entry(nameof(StringEntry75));
        internal static string StringEntry76() => Entry(nameof(StringEntry76));
        internal static string StringEntry77() => Entry(nameof(StringEntry77));
        internal static string StringEntry78() => Entry(nameof(StringEntry78));
        internal static string StringEntry79() => Entry(nameof(StringEntry79));
        internal static string StringEntry80() => Entry(nameof(StringEntry80));
        internal static string StringEntry81() => Entry(nameof(StringEntry81));
        internal static string StringEntry82() => Entry(nameof(StringEntry82));
        internal static string StringEntry83() => Entry(nameof(StringEntry83));
        internal static string StringEntry84() => Entry(nameof(StringEntry84));
        internal static string StringEntry85() => Entry(nameof(StringEntry85));
        internal static string StringEntry86() => Entry(nameof(StringEntry86));
        internal static string StringEntry87() => Entry(nameof(StringEntry87));
        internal static string StringEntry88() => Entry(nameof(StringEntry88));
        internal static string StringEntry89() => Entry(nameof(StringEntry89));
        internal static string StringEntry90() => Entry(nameof(StringEntry90));
        internal static string StringEntry91() => Entry(nameof(StringEntry91));
        internal static string StringEntry92() => Entry(nameof(StringEntry92));
        internal static string StringEntry93() => Entry(nameof(StringEntry93));
        internal static string StringEntry94() => Entry(nameof(StringEntry94));
        internal static string StringEntry95() => Entry(nameof(StringEntry95));
        internal static string StringEntry96() => Entry(nameof(StringEntry96));
        internal static string StringEntry97() => Entry(nameof(StringEntry97));
        internal static string StringEntry98() => Entry(nameof(StringEntry98));
        internal static string StringEntry99() => Entry(nameof(StringEntry99));
        internal static string StringEntry100() => Entry(nameof(StringEntry100));
        internal static string StringEntry101() => Entry(nameof(StringEntry101));
        internal static string StringEntry102() => Entry(nameof(StringEntry102));
        internal static string StringEntry103() => Entry(nameof(StringEntry103));
        internal static string StringEntry104() => Entry(nameof(StringEntry104));
        internal static string StringEntry105() => Entry(nameof(StringEntry105));
        internal static string StringEntry106() => Entry(nameof(StringEntry106));
        internal static string StringEntry107() => Entry(nameof(StringEntry107));
        internal static string StringEntry108() => Entry(nameof(StringEntry108));
        internal static string StringEntry109() => Entry(nameof(StringEntry109));
        internal static string StringEntry110() => Entry(nameof(StringEntry110));
        internal static string StringEntry111() => Entry(nameof(StringEntry111));
        internal static string StringEntry112() => Entry(nameof(StringEntry112));
        internal static string StringEntry113() => Entry(nameof(StringEntry113));
        internal static string StringEntry114() => Entry(nameof(StringEntry114));
        internal static string StringEntry115() => Entry(nameof(StringEntry115));
        internal static string StringEntry116() => Entry(nameof(StringEntry116));
        internal static string StringEntry117() => Entry(nameof(StringEntry117));
        internal static string StringEntry118() => Entry(nameof(StringEntry118));
        internal static string StringEntry119() => Entry(nameof(StringEntry119));
        internal static string StringEntry120() => Entry(nameof(StringEntry120));
        internal static string StringEntry121() => Entry(nameof(StringEntry121));
        internal static string StringEntry122() => Entry(nameof(StringEntry122));
        internal static string StringEntry123() => Entry(nameof(StringEntry123));
        internal static string StringEntry124() => Entry(nameof(StringEntry124));
        internal static string StringEntry125() => Entry(nameof(StringEntry125));
        internal static string StringEntry126() => Entry(nameof(StringEntry126));
        internal static string StringEntry127() => Entry(nameof(StringEntry127));
        internal static string StringEntry128() => Entry(nameof(StringEntry128));
        internal static string StringEntry129() => Entry(nameof(StringEntry129));
        internal static string StringEntry130() => Entry(nameof(StringEntry130));
        internal static string StringEntry131() => Entry(nameof(StringEntry131));
        internal static string StringEntry132() => Entry(nameof(StringEntry132));
        internal static string StringEntry133() => Entry(nameof(StringEntry133));
        internal static string StringEntry134() => Entry(nameof(StringEntry134));
        internal static string StringEntry135() => Entry(nameof(StringEntry135));
        internal static string StringEntry136() => Entry(nameof(StringEntry136));
        internal static string StringEntry137() => Entry(nameof(StringEntry137));
        internal static string StringEntry138() => Entry(nameof(StringEntry138));
        internal static string StringEntry139() => Entry(nameof(StringEntry139));
        internal static string StringEntry140() => Entry(nameof(StringEntry140));
        internal static string StringEntry141() => Entry(nameof(StringEntry141));
        internal static string StringEntry142() => Entry(nameof(StringEntry142));
        internal static string StringEntry143() => Entry(nameof(StringEntry143));
        internal static string StringEntry144() => Entry(nameof(StringEntry144));
        internal static string StringEntry145() => Entry(nameof(StringEntry145));
        internal static string StringEntry146() => Entry(nameof(StringEntry146));
        internal static string StringEntry147() => Entry(nameof(StringEntry147));
        internal static string StringEntry148() => Entry(nameof(StringEntry148));
        internal static string StringEntry149() => Entry(nameof(StringEntry149));
        internal static string StringEntry150() => Entry(nameof(StringEntry150));
        internal static string StringEntry151() => Entry(nameof(StringEntry151));
        internal static string StringEntry152() => Entry(nameof(StringEntry152));
        internal static string StringEntry153() => Entry(nameof(StringEntry153));
        internal static string StringEntry154() => Entry(nameof(StringEntry154));
        internal static string StringEntry155() => Entry(nameof(StringEntry155));
        internal static string StringEntry156() => Entry(nameof(StringEntry156));
        internal static string StringEntry157() => Entry(nameof(StringEntry157));
        internal static string StringEntry158() => Entry(nameof(StringEntry158));
        internal static string StringEntry159() => Entry(nameof(StringEntry159));
        internal static string StringEntry160() => Entry(nameof(StringEntry160));
        internal static string StringEntry161() => Entry(nameof(StringEntry161));
        internal static string StringEntry162() => Entry(nameof(StringEntry162));
        internal static string StringEntry163() => Entry(nameof(StringEntry163));
        internal static string StringEntry164() => Entry(nameof(StringEntry164));
        internal static string StringEntry165() => Entry(nameof(StringEntry165));
        internal static string StringEntry166() => Entry(nameof(StringEntry166));
        internal static string StringEntry167() => Entry(nameof(StringEntry167));
        internal static string StringEntry168() => Entry(nameof(StringEntry168));
        internal static string StringEntry169() => Entry(nameof(StringEntry169));
        internal static string StringEntry170() => Entry(nameof(StringEntry170));
        internal static string StringEntry171() => Entry(nameof(StringEntry171));
        internal static string StringEntry172() => Entry(nameof(StringEntry172));
        internal static string StringEntry173() => Entry(nameof(StringEntry173));
        internal static string StringEntry174() => Entry(nameof(StringEntry174));
        internal static string StringEntry175() => Entry(nameof(StringEntry175));
        internal static string StringEntry176() => Entry(nameof(StringEntry176));
        internal static string StringEntry177() => Entry(nameof(StringEntry177));
        internal static string StringEntry178() => Entry(nameof(StringEntry178));
        internal static string StringEntry179() => Entry(nameof(StringEntry179));
        internal static string StringEntry180() => Entry(nameof(StringEntry180));
        internal static string StringEntry181() => Entry(nameof(StringEntry181));
        internal static string StringEntry182() => Entry(nameof(StringEntry182));
        internal static string StringEntry183() => Entry(nameof(StringEntry183));
        internal static string StringEntry184() => Entry(nameof(StringEntry184));
        internal static string StringEntry185() => Entry(nameof(StringEntry185));
        internal static string StringEntry186() => Entry(nameof(StringEntry186));
        internal static string StringEntry187() => Entry(nameof(StringEntry187));
        internal static string StringEntry188() => Entry(nameof(StringEntry188));
        internal static string StringEntry189() => Entry(nameof(StringEntry189));
        internal static string StringEntry190() => Entry(nameof(StringEntry190));
        internal static string StringEntry191() => Entry(nameof(StringEntry191));
        internal static string StringEntry192() => Entry(nameof(StringEntry192));
        internal static string StringEntry193() => Entry(nameof(StringEntry193));
        internal static string StringEntry194() => Entry(nameof(StringEntry194));
        internal static string StringEntry195() => Entry(nameof(StringEntry195));
        internal static string StringEntry196() => Entry(nameof(StringEntry196));
        internal static string StringEntry197() => Entry(nameof(StringEntry197));
        internal static string StringEntry198() => Entry(nameof(StringEntry198));
        internal static string StringEntry199() => Entry(nameof(StringEntry199));
        internal static string StringEntry200() => Entry(nameof(StringEntry200));
        internal static string StringEntry201() => Entry(nameof(StringEntry201));
        internal static string StringEntry202() => Entry(nameof(StringEntry202));
        internal static string StringEntry203() => Entry(nameof(StringEntry203));
        internal static string StringEntry204() => Entry(nameof(StringEntry204));
        internal static string StringEntry205() => Entry(nameof(StringEntry205));
    }
}

namespace TextTable
{
    internal static class StringTable
    {
        internal static string A() => nameof(A);
        internal static string B() => nameof(B);
        internal static string C() => nameof(C);
        internal static string D() => nameof(D);
        internal static string E() => nameof(E);
        internal static string F() => nameof(F);
        internal static string G() => nameof(G);
        internal static string H() => nameof(H);
        internal static string I() => nameof(I);
        internal static string J() => nameof(J);
        internal static string K() => nameof(K);
        internal static string L() => nameof(L);
        internal static string M() => nameof(M);
        internal static string N() => nameof(N);
        internal static string O() => nameof(O);
        internal static string P() => nameof(P);
        internal static string Q() => nameof(Q);
        internal static string R() => nameof(R);
        internal static string S() => nameof(S);
        internal static string T() => nameof(T);
        internal static string U() => nameof(U);
        internal static string V() => nameof(V);
        internal static string W() => nameof(W);
        internal static string X() => nameof(X);
        internal static string Y() => nameof(Y);
        internal static string Z() => nameof(Z);
        internal static string a() => nameof(a);
        internal static string aA() => nameof(aA);
        internal static string aB() => nameof(aB);
        internal static string aC() => nameof(aC);
        internal static string aa() => nameof(aa);
        internal static string ab() => nameof(ab);
        internal static string b() => nameof(b);
        internal static string c() => nameof(c);
        internal static string d() => nameof(d);
        internal static string e() => nameof(e);
        internal static string f() => nameof(f);
        internal static string g() => nameof(g);
        internal static string h() => nameof(h);
        internal static string i() => nameof(i);
        internal static string j() => nameof(j);
        internal static string k() => nameof(k);
        internal static string l() => nameof(l);
        internal static string m() => nameof(m);
        internal static string n() => nameof(n);
        internal static string o() => nameof(o);
        internal static string p() => nameof(p);
        internal static string q() => nameof(q);
        internal static string r() => nameof(r);
        internal static string s() => nameof(s);
        internal static string t() => nameof(t);
        internal static string u() => nameof(u);
        internal static string v() => nameof(v);
        internal static string w() => nameof(w);
        internal static string x() => nameof(x);
        internal static string y() => nameof(y);
        internal static string z() => nameof(z);
    }
}
