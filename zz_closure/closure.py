import re,subprocess,sys,os,glob
part=sys.argv[1]; seeds=sys.argv[2].split(','); refs=sys.argv[3].split(',')
root='/work/wt/issue6'
pdir=glob.glob(f'{root}/{part}*')[0]
# index: type name -> files in part
idx={}
nsidx={}
for f in glob.glob(pdir+'/src/**/*.cs',recursive=True):
    t=open(f,encoding='utf-8',errors='ignore').read()
    for m in re.finditer(r'namespace\s+([\w.]+)',t):
        for suf in [m.group(1).split('.')[-1]]:
            if suf not in nsidx or os.path.getsize(f)<os.path.getsize(nsidx[suf]): nsidx[suf]=f
    for m in re.finditer(r'\b(?:class|interface|enum|struct|delegate\s+\w+(?:<[^>]*>)?)\s+(\w+)',t):
        idx.setdefault(m.group(1),set()).add(f)
files=set(os.path.join(pdir,'src',s) for s in seeds)
# add partial/designer siblings
def siblings(f):
    base=re.sub(r'(\.Designer|\.\d+)?\.cs$','',f)
    return set(glob.glob(base+'.cs')+glob.glob(base+'.*.cs'))
missing={}
for it in range(40):
    allf=set()
    for f in files: allf|=siblings(f)
    files=allf
    items=''.join(f'    <Compile Include="{f}" />\n' for f in sorted(files))
    prefs=''.join(f'    <ProjectReference Include="{r}" />\n' for r in refs)
    open('c.csproj','w').write(open(glob.glob(pdir+'/*.csproj')[0]).read().split('<ItemGroup>')[0].replace('<AssemblyName>','<AssemblyName>X').replace('</PropertyGroup>','<EnableDefaultCompileItems>false</EnableDefaultCompileItems></PropertyGroup>')+
      '  <ItemGroup>\n'+items+'  </ItemGroup>\n  <ItemGroup>\n'+prefs+'  </ItemGroup>\n'+
      ''.join('<ItemGroup>'+g for g in open(glob.glob(pdir+'/*.csproj')[0]).read().split('<ItemGroup>')[1:] if 'PackageReference' in g).split('</Project>')[0]+'</Project>\n')
    p=subprocess.run(['dotnet','build','c.csproj','-v','q','-clp:NoSummary','-nologo','-p:MaxErrors=100000'],capture_output=True,text=True)
    out=p.stdout+p.stderr
    names=set(re.findall(r"error CS(?:0246|0103|0234|0426|0118)[^']*'([\w.]+)'",out))
    new=set()
    missing={}
    for n in names:
        n2=n.split('.')[-1]
        if n2 in idx: new|=idx[n2]
        elif n2 in nsidx: new.add(nsidx[n2])
        else: missing[n]=missing.get(n,0)+1
    added=new-files
    print(f'iter {it}: files {len(files)} names {len(names)} add {len(added)}',flush=True)
    if not added: break
    files|=added
print('MISSING:',sorted(missing))
open('files.txt','w').write('\n'.join(sorted(files)))
errs=sorted(set(l for l in out.splitlines() if ' error ' in l))
open('errs.txt','w').write('\n'.join(errs))
print(len(errs),'errors')
