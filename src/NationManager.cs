/*
 * Runs a card-driven turn loop over kingdoms on a tile map. Draw is called by Update on a Space
 * press and may also be called from outside. It picks a weighted random card from allCards and, by
 * that card's name, gives the NationPainter in brush paint power and starts one of its coroutines,
 * or opens the new-nation input that NewNation completes. Nation data sits in parallel lists on
 * the MapController tileMan, and NewNation appends to them together so one index addresses one
 * nation. Flags such as nextTurn, isUniting, isSplitting and isCreated carry state between Draw,
 * NewNation, Update and ApplyCardOutcomesBasic. Start chooses the leader-name pool from the active
 * scene's name.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using App.Text;

public class NationManager : MonoBehaviour
{
    /// <summary>
    /// Painter whose colorPower, maxPower, selections and currCoroutine this class reads and
    /// rewrites on every card; most card outcomes end by starting one of its coroutines.
    /// </summary>
    public NationPainter brush;
    
    /// <summary>
    /// Name of the card in play, compared against StringTable values to choose the outcome. Draw
    /// sets it, NewNation and ApplyCardOutcomesBasic branch on it, and Update checks it to pick the
    /// prompt text.
    /// </summary>
    public string cardName;
    public int prevCard;
    
    public TMP_Text cardText;
    /// <summary>
    /// Gate for drawing. Draw does nothing unless this is true, and Update only rewrites cardText
    /// while it is true. Most cards clear it; in this class only the built-city branch of
    /// ApplyCardOutcomesBasic sets it back to true.
    /// </summary>
    public bool nextTurn;

    public TMP_InputField inputName;
    public GameObject NewNationInput;
    public colorPicker colPic;
    public MapController tileMan;

    /// <summary>
    /// Chooses NewNation's branch. When true, the new nation is cut from brush.splitNation and gets
    /// power from that nation's tile count instead of full maxPower plus a new origin entry.
    /// </summary>
    public bool isSplitting;
    /// <summary>
    /// While true, Draw returns without drawing and Update leaves cardText alone. It is set only by
    /// the unite card when more than two kingdoms exist.
    /// </summary>
    public bool isUniting;
    /// <summary>
    /// Holds the most recent CountTilesOfKingdom result. Draw and NewNation overwrite it before
    /// each use, so its value matters only inside those calls.
    /// </summary>
    public int tileCount;
    
    /// <summary>
    /// Incremented once per successful Draw and shown by Update every frame.
    /// </summary>
    public int turnCount = 0;
    public TMP_Text turnText;
    
    /// <summary>
    /// Set when NewNation finishes. While true, Update keeps the new-nation input hidden each
    /// frame, and ApplyCardOutcomesBasic resumes painting instead of reopening the input. The
    /// create and split cards reset it to false.
    /// </summary>
    public bool isCreated;
    /// <summary>
    /// Read by the city card in ApplyCardOutcomesBasic to decide between ending the placement and
    /// restarting it. Draw resets it each turn.
    /// </summary>
    public bool isBuilt;
    /// <summary>
    /// Controls whether ApplyCardOutcomesBasic shows the unite button again; Draw resets it to
    /// false each turn.
    /// </summary>
    public bool hasUnited;
    /// <summary>
    /// Pool of leader names for the current scene. NewNation and the z card draw from it by uniform
    /// index, so a name listed twice is twice as likely to be drawn.
    /// </summary>
    public List<string> leaderName;
    
    public string map;
    
    void Start()
    {
        // The scene name decides which leader pool is loaded. The five checks below are separate
        // ifs, not else-ifs, so a scene matching none of them leaves leaderName as it was before
        // Start ran.
        map = SceneManager.GetActiveScene().name;
        
        if(map == StringTable.cf())
        {
        // Pool for the scene whose name equals StringTable.cf(); it holds 60 entries.
        leaderName = new List<string>
        {
            StringTable.cg(),
            StringTable.ch(),
            StringTable.ci(),
            StringTable.cj(),
            StringTable.ck(),
            StringTable.cl(),
            StringTable.cm(),
            StringTable.cn(),
            StringTable.co(),
            StringTable.cp(),
            StringTable.cq(),
            StringTable.cr(),
            StringTable.cs(),
            StringTable.ct(),
            StringTable.cu(),
            StringTable.cv(),
            StringTable.cw(),
            StringTable.cx(),
            StringTable.cy(),
            StringTable.cz(),
            StringTable.da(),
            StringTable.db(),
            StringTable.dc(),
            StringTable.dd(),
            StringTable.de(),
            StringTable.df(),
            StringTable.dg(),
            StringTable.dh(),
            StringTable.di(),
            StringTable.dj(),
            StringTable.dk(),
            StringTable.dl(),
            StringTable.dm(),
            StringTable.dn(),
            StringTable.@do(),
            StringTable.dp(),
            StringTable.dq(),
            StringTable.dr(),
            StringTable.ds(),
            StringTable.dt(),
            StringTable.du(),
            StringTable.dv(),
            StringTable.dw(),
            StringTable.dx(),
            StringTable.dy(),
            StringTable.dz(),
            StringTable.ea(),
            StringTable.eb(),
            StringTable.ec(),
            StringTable.ed(),
            StringTable.ee(),
            StringTable.ef(),
            StringTable.eg(),
            StringTable.eh(),
            StringTable.ei(),
            StringTable.ej(),
            StringTable.ek(),
            StringTable.el(),
            StringTable.em(),
            StringTable.en()
        };
        }
        
        // Pool for the scene named by StringTable.eo(). Some entries, such as cz, fv, cy, dv, dc,
        // ek and cp, also appear in other scenes' pools.
        if(map == StringTable.eo())
        {
        leaderName = new List<string>
        {
            StringTable.ep(),
            StringTable.eq(),
            StringTable.er(),
            StringTable.es(),
            StringTable.et(),
            StringTable.eu(),
            StringTable.ev(),
            StringTable.ew(),
            StringTable.ex(),
            StringTable.ey(),
            StringTable.ez(),
            StringTable.fa(),
            StringTable.fb(),
            StringTable.fc(),
            StringTable.fd(),
            StringTable.fe(),
            StringTable.ff(),
            StringTable.fg(),
            StringTable.fh(),
            StringTable.fi(),
            StringTable.fj(),
            StringTable.fk(),
            StringTable.fl(),
            StringTable.fm(),
            StringTable.fn(),
            StringTable.fo(),
            StringTable.fp(),
            StringTable.fq(),
            StringTable.fr(),
            StringTable.fs(),
            StringTable.cz(),
            StringTable.ft(),
            StringTable.fu(),
            StringTable.fv(),
            StringTable.fw(),
            StringTable.fx(),
            StringTable.fy(),
            StringTable.fz(),
            StringTable.ga(),
            StringTable.gb(),
            StringTable.gc(),
            StringTable.gd(),
            StringTable.ge(),
            StringTable.gf(),
            StringTable.gg(),
            StringTable.gh(),
            StringTable.gi(),
            StringTable.gj(),
            StringTable.gk(),
            StringTable.gl(),
            StringTable.gm(),
            StringTable.gn(),
            StringTable.go(),
            StringTable.gp(),
            StringTable.gq(),
            StringTable.gr(),
            StringTable.gs(),
            StringTable.gt(),
            StringTable.gu(),
            StringTable.gv(),
            StringTable.gw(),
            StringTable.gx(),
            StringTable.gy(),
            StringTable.gz(),
            StringTable.ha(),
            StringTable.hb(),
            StringTable.hc(),
            StringTable.hd(),
            StringTable.he(),
            StringTable.fv(),
            StringTable.hf(),
            StringTable.hg(),
            StringTable.hh(),
            StringTable.hi(),
            StringTable.hj(),
            StringTable.hk(),
            StringTable.hl(),
            StringTable.hm(),
            StringTable.hn(),
            StringTable.ho(),
            StringTable.hp(),
            StringTable.hq(),
            StringTable.hr(),
            StringTable.hs(),
            StringTable.ht(),
            StringTable.hu(),
            StringTable.hv(),
            StringTable.hw(),
            StringTable.hx(),
            StringTable.hy(),
            StringTable.hz(),
            StringTable.ia(),
            StringTable.ib(),
            StringTable.ic(),
            StringTable.id(),
            StringTable.ie(),
            StringTable.@if(),
            StringTable.ig(),
            StringTable.ih(),
            StringTable.ii(),
            StringTable.ij(),
            StringTable.ik(),
            StringTable.cy(),
            StringTable.il(),
            StringTable.im(),
            StringTable.dv(),
            StringTable.@in(),
            StringTable.io(),
            StringTable.ip(),
            StringTable.iq(),
            StringTable.ir(),
            StringTable.@is(),
            StringTable.dc(),
            StringTable.it(),
            StringTable.iu(),
            StringTable.iv(),
            StringTable.iw(),
            StringTable.ix(),
            StringTable.ek(),
            StringTable.iy(),
            StringTable.iz(),
            StringTable.ja(),
            StringTable.jb(),
            StringTable.jc(),
            StringTable.jd(),
            StringTable.je(),
            StringTable.jf(),
            StringTable.jg(),
            StringTable.jh(),
            StringTable.ji(),
            StringTable.jj(),
            StringTable.jk(),
            StringTable.jl(),
            StringTable.jm(),
            StringTable.jn(),
            StringTable.jo(),
            StringTable.jp(),
            StringTable.jq(),
            StringTable.jr(),
            StringTable.cp(),
            StringTable.js(),
            StringTable.jt(),
            StringTable.ju(),
            StringTable.jv(),
            StringTable.jw()
        };
        }
        
        if(map == StringTable.jx())
        {
        // Pool for the scene named by StringTable.jx(). Several entries repeat inside this list
        // (for example op, qq, qv, rv), which raises their odds under uniform picking.
        leaderName = new List<string>
        {
            StringTable.jy(),
            StringTable.jz(),
            StringTable.ka(),
            StringTable.kb(),
            StringTable.kc(),
            StringTable.kd(),
            StringTable.ke(),
            StringTable.kf(),
            StringTable.kg(),
            StringTable.kh(),
            StringTable.ki(),
            StringTable.kj(),
            StringTable.kk(),
            StringTable.kl(),
            StringTable.km(),
            StringTable.kn(),
            StringTable.ko(),
            StringTable.kp(),
            StringTable.kq(),
            StringTable.kr(),
            StringTable.ks(),
            StringTable.kt(),
            StringTable.ku(),
            StringTable.kv(),
            StringTable.kw(),
            StringTable.kx(),
            StringTable.ky(),
            StringTable.kz(),
            StringTable.la(),
            StringTable.lb(),
            StringTable.lc(),
            StringTable.ld(),
            StringTable.le(),
            StringTable.lf(),
            StringTable.lg(),
            StringTable.lh(),
            StringTable.li(),
            StringTable.lj(),
            StringTable.lk(),
            StringTable.ll(),
            StringTable.lm(),
            StringTable.ln(),
            StringTable.lo(),
            StringTable.lp(),
            StringTable.lq(),
            StringTable.lr(),
            StringTable.ls(),
            StringTable.lt(),
            StringTable.lu(),
            StringTable.lv(),
            StringTable.lw(),
            StringTable.lx(),
            StringTable.ly(),
            StringTable.lz(),
            StringTable.ma(),
            StringTable.mb(),
            StringTable.mc(),
            StringTable.md(),
            StringTable.me(),
            StringTable.mf(),
            StringTable.mg(),
            StringTable.mh(),
            StringTable.mi(),
            StringTable.mj(),
            StringTable.mk(),
            StringTable.ml(),
            StringTable.mm(),
            StringTable.mn(),
            StringTable.mo(),
            StringTable.mp(),
            StringTable.mq(),
            StringTable.mr(),
            StringTable.ms(),
            StringTable.mt(),
            StringTable.mu(),
            StringTable.mv(),
            StringTable.mw(),
            StringTable.mx(),
            StringTable.my(),
            StringTable.mz(),
            StringTable.na(),
            StringTable.nb(),
            StringTable.nc(),
            StringTable.nd(),
            StringTable.ne(),
            StringTable.nf(),
            StringTable.ng(),
            StringTable.nh(),
            StringTable.ni(),
            StringTable.nj(),
            StringTable.nk(),
            StringTable.nl(),
            StringTable.nm(),
            StringTable.nn(),
            StringTable.no(),
            StringTable.np(),
            StringTable.nq(),
            StringTable.nr(),
            StringTable.ns(),
            StringTable.nt(),
            StringTable.nu(),
            StringTable.nv(),
            StringTable.nw(),
            StringTable.nx(),
            StringTable.ny(),
            StringTable.nz(),
            StringTable.oa(),
            StringTable.ob(),
            StringTable.oc(),
            StringTable.od(),
            StringTable.oe(),
            StringTable.of(),
            StringTable.og(),
            StringTable.oh(),
            StringTable.oi(),
            StringTable.oj(),
            StringTable.ok(),
            StringTable.ol(),
            StringTable.om(),
            StringTable.on(),
            StringTable.oo(),
            StringTable.op(),
            StringTable.oq(),
            StringTable.@or(),
            StringTable.os(),
            StringTable.ot(),
            StringTable.op(),
            StringTable.ou(),
            StringTable.ov(),
            StringTable.ow(),
            StringTable.ox(),
            StringTable.oy(),
            StringTable.oz(),
            StringTable.pa(),
            StringTable.pb(),
            StringTable.pc(),
            StringTable.pd(),
            StringTable.pe(),
            StringTable.pf(),
            StringTable.pg(),
            StringTable.ph(),
            StringTable.pi(),
            StringTable.pj(),
            StringTable.pk(),
            StringTable.pl(),
            StringTable.pm(),
            StringTable.pn(),
            StringTable.po(),
            StringTable.pp(),
            StringTable.pq(),
            StringTable.pr(),
            StringTable.ps(),
            StringTable.pt(),
            StringTable.pu(),
            StringTable.pv(),
            StringTable.pw(),
            StringTable.px(),
            StringTable.py(),
            StringTable.pz(),
            StringTable.qa(),
            StringTable.qb(),
            StringTable.qc(),
            StringTable.qd(),
            StringTable.qe(),
            StringTable.qf(),
            StringTable.qg(),
            StringTable.qh(),
            StringTable.qi(),
            StringTable.qj(),
            StringTable.qk(),
            StringTable.ql(),
            StringTable.qm(),
            StringTable.qn(),
            StringTable.qo(),
            StringTable.fx(),
            StringTable.qp(),
            StringTable.qq(),
            StringTable.qr(),
            StringTable.qs(),
            StringTable.fy(),
            StringTable.qt(),
            StringTable.qu(),
            StringTable.qv(),
            StringTable.ez(),
            StringTable.qw(),
            StringTable.qx(),
            StringTable.qy(),
            StringTable.fz(),
            StringTable.qz(),
            StringTable.ra(),
            StringTable.rb(),
            StringTable.rc(),
            StringTable.rd(),
            StringTable.re(),
            StringTable.rf(),
            StringTable.rg(),
            StringTable.rh(),
            StringTable.qq(),
            StringTable.ri(),
            StringTable.rj(),
            StringTable.rk(),
            StringTable.qv(),
            StringTable.rl(),
            StringTable.rm(),
            StringTable.rn(),
            StringTable.gb(),
            StringTable.ro(),
            StringTable.rp(),
            StringTable.rq(),
            StringTable.rr(),
            StringTable.rs(),
            StringTable.rt(),
            StringTable.ru(),
            StringTable.rv(),
            StringTable.rw(),
            StringTable.rx(),
            StringTable.ry(),
            StringTable.rz(),
            StringTable.sa(),
            StringTable.sb(),
            StringTable.sc(),
            StringTable.sd(),
            StringTable.rv(),
            StringTable.se(),
            StringTable.sf(),
            StringTable.sg(),
            StringTable.sh(),
            StringTable.si(),
            StringTable.sj(),
            StringTable.sk(),
            StringTable.sl(),
            StringTable.sm()
        };
        }
        
        if(map == StringTable.sn())
        {
        // Largest pool, for the scene named by StringTable.sn(). It reuses many entries from the
        // other pools and repeats some of them inside itself.
        leaderName = new List<string>
        {
            StringTable.so(),
            StringTable.sp(),
            StringTable.sq(),
            StringTable.sr(),
            StringTable.ss(),
            StringTable.st(),
            StringTable.su(),
            StringTable.sv(),
            StringTable.sw(),
            StringTable.sx(),
            StringTable.sy(),
            StringTable.sz(),
            StringTable.ta(),
            StringTable.tb(),
            StringTable.tc(),
            StringTable.td(),
            StringTable.te(),
            StringTable.tf(),
            StringTable.tg(),
            StringTable.th(),
            StringTable.ti(),
            StringTable.tj(),
            StringTable.tk(),
            StringTable.tl(),
            StringTable.tm(),
            StringTable.tn(),
            StringTable.to(),
            StringTable.tp(),
            StringTable.tq(),
            StringTable.tr(),
            StringTable.ts(),
            StringTable.tt(),
            StringTable.tu(),
            StringTable.ch(),
            StringTable.ci(),
            StringTable.dy(),
            StringTable.tv(),
            StringTable.di(),
            StringTable.dv(),
            StringTable.cm(),
            StringTable.tw(),
            StringTable.tx(),
            StringTable.ty(),
            StringTable.tz(),
            StringTable.ua(),
            StringTable.ub(),
            StringTable.uc(),
            StringTable.ud(),
            StringTable.ue(),
            StringTable.uf(),
            StringTable.ug(),
            StringTable.uh(),
            StringTable.ui(),
            StringTable.tj(),
            StringTable.uj(),
            StringTable.uk(),
            StringTable.ul(),
            StringTable.um(),
            StringTable.un(),
            StringTable.uo(),
            StringTable.up(),
            StringTable.uq(),
            StringTable.ec(),
            StringTable.ur(),
            StringTable.us(),
            StringTable.ut(),
            StringTable.uu(),
            StringTable.uv(),
            StringTable.uw(),
            StringTable.ux(),
            StringTable.uy(),
            StringTable.uz(),
            StringTable.va(),
            StringTable.vb(),
            StringTable.uj(),
            StringTable.vc(),
            StringTable.vd(),
            StringTable.un(),
            StringTable.ui(),
            StringTable.ve(),
            StringTable.vf(),
            StringTable.vg(),
            StringTable.vh(),
            StringTable.vi(),
            StringTable.vj(),
            StringTable.vk(),
            StringTable.vl(),
            StringTable.vm(),
            StringTable.vn(),
            StringTable.vo(),
            StringTable.vp(),
            StringTable.vq(),
            StringTable.vr(),
            StringTable.vs(),
            StringTable.hq(),
            StringTable.fx(),
            StringTable.fv(),
            StringTable.gx(),
            StringTable.vt(),
            StringTable.gz(),
            StringTable.gw(),
            StringTable.gu(),
            StringTable.qp(),
            StringTable.vu(),
            StringTable.vv(),
            StringTable.vw(),
            StringTable.vx(),
            StringTable.vy(),
            StringTable.vz(),
            StringTable.wa(),
            StringTable.wb(),
            StringTable.wc(),
            StringTable.wd(),
            StringTable.we(),
            StringTable.fz(),
            StringTable.gb(),
            StringTable.ez(),
            StringTable.qp(),
            StringTable.qz(),
            StringTable.wf(),
            StringTable.wg(),
            StringTable.wh(),
            StringTable.jw(),
            StringTable.ep(),
            StringTable.eq(),
            StringTable.er(),
            StringTable.es(),
            StringTable.wi(),
            StringTable.et(),
            StringTable.eu(),
            StringTable.wj(),
            StringTable.ev(),
            StringTable.wk(),
            StringTable.wl(),
            StringTable.wm(),
            StringTable.fd(),
            StringTable.wn(),
            StringTable.wo(),
            StringTable.wp(),
            StringTable.wq(),
            StringTable.fh(),
            StringTable.ff(),
            StringTable.wr(),
            StringTable.ws(),
            StringTable.wt(),
            StringTable.wu(),
            StringTable.wv(),
            StringTable.ww(),
            StringTable.wx(),
            StringTable.wy(),
            StringTable.wz(),
            StringTable.xa(),
            StringTable.tq(),
            StringTable.xb(),
            StringTable.xc(),
            StringTable.xd(),
            StringTable.xe(),
            StringTable.xf(),
            StringTable.xg(),
            StringTable.xh(),
            StringTable.xi(),
            StringTable.xj(),
            StringTable.xk(),
            StringTable.xl(),
            StringTable.xm(),
            StringTable.xn(),
            StringTable.xo(),
            StringTable.xp(),
            StringTable.xq(),
            StringTable.xr(),
            StringTable.xs(),
            StringTable.xt(),
            StringTable.xu(),
            StringTable.xv(),
            StringTable.xw(),
            StringTable.xx(),
            StringTable.xy(),
            StringTable.xz(),
            StringTable.ya(),
            StringTable.yb(),
            StringTable.yc(),
            StringTable.yd(),
            StringTable.ye(),
            StringTable.cy(),
            StringTable.im(),
            StringTable.il(),
            StringTable.yf(),
            StringTable.yg(),
            StringTable.dv(),
            StringTable.yh(),
            StringTable.yi(),
            StringTable.iq(),
            StringTable.ir(),
            StringTable.iw(),
            StringTable.yj(),
            StringTable.dc(),
            StringTable.cg(),
            StringTable.iu(),
            StringTable.yk(),
            StringTable.vf(),
            StringTable.ix(),
            StringTable.yl(),
            StringTable.ym(),
            StringTable.yn(),
            StringTable.yo(),
            StringTable.yp(),
            StringTable.yq(),
            StringTable.yr(),
            StringTable.ys(),
            StringTable.yt(),
            StringTable.yu(),
            StringTable.yv(),
            StringTable.yw(),
            StringTable.yx(),
            StringTable.yy(),
            StringTable.yz(),
            StringTable.za(),
            StringTable.zb(),
            StringTable.zc(),
            StringTable.zd(),
            StringTable.ze(),
            StringTable.zf(),
            StringTable.zg(),
            StringTable.zh(),
            StringTable.xm(),
            StringTable.zi(),
            StringTable.zj(),
            StringTable.zk(),
            StringTable.zl(),
            StringTable.zm(),
            StringTable.zn(),
            StringTable.zo(),
            StringTable.zp(),
            StringTable.zq(),
            StringTable.zr(),
            StringTable.zs(),
            StringTable.zt(),
            StringTable.zu(),
            StringTable.zv(),
            StringTable.zw(),
            StringTable.zx(),
            StringTable.zy(),
            StringTable.zz(),
            StringTable.ht(),
            StringTable.hu(),
            StringTable.baa(),
            StringTable.hz(),
            StringTable.bab(),
            StringTable.bac(),
            StringTable.bad(),
            StringTable.ib(),
            StringTable.@in(),
            StringTable.bae(),
            StringTable.id(),
            StringTable.ie(),
            StringTable.@if(),
            StringTable.ig(),
            StringTable.ih(),
            StringTable.ii(),
            StringTable.ij(),
            StringTable.ik(),
            StringTable.hr(),
            StringTable.baf(),
            StringTable.bag(),
            StringTable.bah(),
            StringTable.bai(),
            StringTable.baj(),
            StringTable.bak(),
            StringTable.bal(),
            StringTable.bam(),
            StringTable.ban(),
            StringTable.bao(),
            StringTable.bap(),
            StringTable.baq(),
            StringTable.ban(),
            StringTable.bar(),
            StringTable.bas(),
            StringTable.bat(),
            StringTable.bau(),
            StringTable.bav(),
            StringTable.baw(),
            StringTable.bax(),
            StringTable.jo(),
            StringTable.bay(),
            StringTable.baz(),
            StringTable.bba(),
            StringTable.bbb(),
            StringTable.hz(),
            StringTable.bbc(),
            StringTable.bbd(),
            StringTable.bbe(),
            StringTable.bbf(),
            StringTable.cz(),
            StringTable.cp(),
            StringTable.bbg(),
            StringTable.jp(),
            StringTable.ju(),
            StringTable.bbh(),
            StringTable.bbi(),
            StringTable.bbc(),
            StringTable.bbd(),
            StringTable.jt(),
            StringTable.hj(),
            StringTable.hg(),
            StringTable.bbj(),
            StringTable.bbk(),
            StringTable.bbl(),
            StringTable.bbm(),
            StringTable.bbn(),
            StringTable.bbo(),
            StringTable.bbp(),
            StringTable.hn(),
            StringTable.bbq(),
            StringTable.hp(),
            StringTable.wg(),
            StringTable.fx(),
            StringTable.ho(),
            StringTable.bbr(),
            StringTable.bbs(),
            StringTable.bbt(),
            StringTable.bbu(),
            StringTable.hr()
        };
        }
        
        if(map == StringTable.bbv())
        {
        // Pool for the scene named by StringTable.bbv(); none of its entries come from the other
        // pools.
        leaderName = new List<string>
        {
            StringTable.bbw(),
            StringTable.bbx(),
            StringTable.bby(),
            StringTable.bbz(),
            StringTable.bca(),
            StringTable.bcb(),
            StringTable.bcc(),
            StringTable.bcd(),
            StringTable.bce(),
            StringTable.bcf(),
            StringTable.bcg(),
            StringTable.bch(),
            StringTable.bci(),
            StringTable.bcj(),
            StringTable.bck(),
            StringTable.bcl(),
            StringTable.bcm(),
            StringTable.bcn(),
            StringTable.bco(),
            StringTable.bcp(),
            StringTable.bcq(),
            StringTable.bcr(),
            StringTable.bcs(),
            StringTable.bct(),
            StringTable.bcu(),
            StringTable.bcv(),
            StringTable.bcw(),
            StringTable.bcx(),
            StringTable.bcy(),
            StringTable.bcz(),
            StringTable.bda(),
            StringTable.bdb(),
            StringTable.bdc(),
            StringTable.bdd(),
            StringTable.bde(),
            StringTable.bdf(),
            StringTable.bdg(),
            StringTable.bdh(),
            StringTable.bdi(),
            StringTable.bdj(),
            StringTable.bdk(),
            StringTable.bdl(),
            StringTable.bdm(),
            StringTable.bdn(),
            StringTable.bdo(),
            StringTable.bdp(),
            StringTable.bdq(),
            StringTable.bdr(),
            StringTable.bds(),
            StringTable.bdt(),
            StringTable.bdu(),
            StringTable.bdv(),
            StringTable.bdw(),
            StringTable.bdx(),
            StringTable.bdy(),
            StringTable.bdz(),
            StringTable.bea(),
            StringTable.beb(),
            StringTable.bec(),
            StringTable.bed(),
            StringTable.bee(),
            StringTable.bef(),
            StringTable.beg(),
            StringTable.beh(),
            StringTable.bei(),
            StringTable.bej(),
            StringTable.bek(),
            StringTable.bel(),
            StringTable.bem(),
            StringTable.ben()
        };
        }
    }
    
    /// <summary>
    /// Completes a create or split card after the player confirms the name and color. It appends a
    /// leader, leader trait, terrain trait, kingdom name and color to tileMan's parallel lists in
    /// one call, so index i in each list describes the same nation. If leaderName, leaderTrait or
    /// terrainTrait is empty, Random.Range(0, 0) returns 0 and indexing the empty list throws
    /// before anything is appended.
    /// </summary>
    public void NewNation()
        {
            // Random.Range with int arguments excludes the upper bound, so the index runs from 0
            // to Count-1. For example, with 60 names the index falls in 0..59.
            tileMan.leaderNames.Add(leaderName[Random.Range(0, leaderName.Count)]);
            tileMan.leaderTraits.Add(leaderTrait[Random.Range(0, leaderTrait.Count)]);
            tileMan.terrainTraits.Add(terrainTrait[Random.Range(0, terrainTrait.Count)]);
            
            tileMan.kingdomNames.Add(inputName.text);
            NewNationInput.gameObject.SetActive(false);
            tileMan.kingdomColors.Add(colPic.currColor);
            // Marks a nation as selected so Update shows the ready prompt and Draw can act on the
            // next press.
            brush.nationSelected = true;
            
            // A freshly founded nation also becomes a new origin and receives a full maxPower of
            // paint, then paints with TraitPaintRoutine.
            if(isSplitting == false)
                {
                tileMan.originNames.Add(inputName.text);
                tileMan.originColors.Add(colPic.currColor);
                brush.colorPower = brush.colorPower + brush.maxPower;
                brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
                // The new origin is the last one appended, so its index is Count-1 at this point.
                brush.selectedOrigin = tileMan.originNames.Count-1;
                }
            else
                {
                // A split draws its power from the parent's size, counted before any tiles are
                // repainted.
                tileCount = tileMan.CountTilesOfKingdom(brush.splitNation);
                // Card v grants half the parent's tiles and card w a quarter. Both use integer
                // division before adding to colorPower, so 9 tiles give 4 with v and 2 with w, and
                // a parent of 1 tile gives 0 with either card.
                if(cardName == StringTable.v())
                {
                    brush.colorPower = brush.colorPower + (tileCount/2);
                }
                if(cardName == StringTable.w())
                {
                    brush.colorPower = brush.colorPower + (tileCount/4);
                }
                // Splits paint with PaintRoutine rather than TraitPaintRoutine; Draw has already
                // stopped the previous coroutine for this turn.
                brush.currCoroutine = brush.StartCoroutine(brush.PaintRoutine());
                }
            // Both indexes point at the entries just appended. This holds only while leaderNames
            // and kingdomNames stay the same length.
            brush.pickedLeader = tileMan.leaderNames.Count-1;
            brush.selectedNation = tileMan.kingdomNames.Count-1;
            // Update reads this on the next frame and keeps the input panel hidden.
            isCreated = true;
    }

    /// <summary>
    /// Refreshes the turn counter and prompt text every frame and turns a Space press into a draw.
    /// The prompt is only rewritten while nextTurn is true, so text set by a card stays on screen
    /// until the turn is ready again.
    /// </summary>
    void Update()
    {
        // The turn label is rebuilt from turnCount every frame, so changing turnCount anywhere
        // shows up on the next frame.
        turnText.text = StringTable.bgl() + turnCount.ToString();
        
        if(isCreated == true)
        {
            NewNationInput.gameObject.SetActive(false);
        }
        
        if(nextTurn == true)
        {
            // This is the same condition Draw checks. bgm is shown exactly when a Space press
            // would draw a card.
            if(brush.nationSelected == true && isUniting == false)
            {
                cardText.text = StringTable.bgm();
            }

            // With no nation selected, the prompt depends on whether the z card is in play; that
            // card's ApplyCardOutcomesBasic branch clears nationSelected so the player picks
            // again.
            if(brush.nationSelected == false)
            {
                if(cardName == StringTable.z())
                {
                    cardText.text = StringTable.bgn();
                }
                    else
                    {
                        cardText.text = StringTable.bgo();
                    }
            }
        }
        
        // GetKeyDown is true only on the frame the key goes down, so holding Space draws once.
        // Draw applies its own gates, so a press outside a ready turn does nothing.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            Draw();
        }
    }

    /// <summary>
    /// Weighted (roulette-wheel) pick over allCards: the chance of a card is its weight divided by
    /// the total. With weights 1 and 3, the total is 4. A random value of 2.5 gives a running sum
    /// of 1 (not above 2.5) and then 4 (above 2.5), so the second card is returned; the second card
    /// wins for any value from 1 up to 4.
    /// </summary>
    public Card PickWeightedCard()
    {
        float totalWeight = 0f;
        float randomNum;
        float cumWeight;
        
        foreach (Card card in allCards) 
        {
        totalWeight += card.weight;
        }

        // The float overload of Random.Range can return the maximum itself. When randomNum equals
        // totalWeight, no running sum is strictly greater and the method falls through to null.
        randomNum = UnityEngine.Random.Range(0f, totalWeight);
        cumWeight = 0f;

        foreach (Card card in allCards) 
        {
            cumWeight += card.weight;
            if (randomNum < cumWeight)
            {
                return card;
            }
        }
        // Reached when allCards is empty or every weight is 0 (total 0, randomNum 0, and 0 < 0 is
        // false), or at the exact upper bound above. Draw needs a non-null card here.
        return null;
    }

    /// <summary>
    /// Deck that PickWeightedCard draws from. Each Card supplies a weight and a cardName that Draw
    /// matches against the StringTable values.
    /// </summary>
    public List<Card> allCards = new List<Card>();

    /// <summary>
    /// Leader traits. StringTable.bgc() appears once and bgd through bgh appear six times each, 31
    /// entries in all, so bgc is drawn with chance 1/31 and each of the others with 6/31.
    /// </summary>
    public List<string> leaderTrait;

    /// <summary>
    /// Terrain traits. StringTable.bgk() is listed twice of four, so it is picked half the time,
    /// and bgi and bgj a quarter each.
    /// </summary>
    public List<string> terrainTrait;

    public NationManager()
    {
        // Starting with the y card's name means ApplyCardOutcomesBasic, if called before any draw,
        // treats the state as a pending new-nation card.
        cardName = StringTable.y();
        leaderTrait = new List<string>
        {
            StringTable.bgc(),
            StringTable.bgd(),
            StringTable.bge(),
            StringTable.bgf(),
            StringTable.bgg(),
            StringTable.bgh(),
            StringTable.bgd(),
            StringTable.bge(),
            StringTable.bgf(),
            StringTable.bgg(),
            StringTable.bgh(),
            StringTable.bgd(),
            StringTable.bge(),
            StringTable.bgf(),
            StringTable.bgg(),
            StringTable.bgh(),
            StringTable.bgd(),
            StringTable.bge(),
            StringTable.bgf(),
            StringTable.bgg(),
            StringTable.bgh(),
            StringTable.bgd(),
            StringTable.bge(),
            StringTable.bgf(),
            StringTable.bgg(),
            StringTable.bgh(),
            StringTable.bgd(),
            StringTable.bge(),
            StringTable.bgf(),
            StringTable.bgg(),
            StringTable.bgh()
        };
        
        terrainTrait = new List<string>
        {
            StringTable.bgi(),
            StringTable.bgj(),
            StringTable.bgk(),
            StringTable.bgk()
        };
    }
    
    /// <summary>
    /// Plays one turn. It runs only when nextTurn is true, a nation is selected and no unite is in
    /// progress. It resets the per-turn flags, bumps turnCount, draws a weighted card, stops the
    /// painter's running coroutine, then applies that card. Each outcome is a separate if on the
    /// card name, so a name matching none of them still costs a turn and leaves no coroutine
    /// running.
    /// </summary>
    public void Draw()
    {
        if(nextTurn == true)
        {
            if(brush.nationSelected == true && isUniting == false)
            {
        // cardName is cleared and then set from the drawn card. hasUnited and isBuilt are per-turn
        // flags, so they start false for each card.
        cardName = null;
        hasUnited = false;
        isBuilt = false;
        turnCount = turnCount + 1;
        Card drawnCard = PickWeightedCard();
        // This line reads drawnCard without a null check, so allCards must always yield a card
        // (see PickWeightedCard).
        cardName = drawnCard.cardName;
        
        // Stopping first keeps only one painter coroutine in currCoroutine, because each branch
        // below overwrites it with a new one.
        brush.StopCoroutine(brush.currCoroutine);
        
            // Card s gives the full maxPower plus one point per five tiles the selected nation
            // owns. With maxPower 10 and 23 tiles, colorPower rises by 10 + 23/5 = 10 + 4 = 14,
            // since the tile term uses integer division.
            if(drawnCard.cardName == StringTable.s())
            {
                isSplitting = false;
                cardText.text = StringTable.bgy();
                nextTurn = false;
                tileCount = tileMan.CountTilesOfKingdom(brush.selectedNation);
                brush.colorPower = brush.colorPower + brush.maxPower + (tileCount/5);
                brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
            }
            
            // Card t gives half of maxPower plus the same tile bonus. With maxPower 10 and 23
            // tiles, that is 5 + 4 = 9.
            if(drawnCard.cardName == StringTable.t())
            {
                isSplitting = false;
                cardText.text = StringTable.bgz();
                nextTurn = false;
                tileCount = tileMan.CountTilesOfKingdom(brush.selectedNation);
                brush.colorPower = brush.colorPower + (brush.maxPower/2f) + (tileCount/5);
                brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
            }
            
            // Card u gives a quarter of maxPower plus the tile bonus. With maxPower 10 and 23
            // tiles, that is 2.5 + 4 = 6.5.
            if(drawnCard.cardName == StringTable.u())
            {
                isSplitting = false;
                cardText.text = StringTable.bha();
                
                nextTurn = false;
                tileCount = tileMan.CountTilesOfKingdom(brush.selectedNation);
                brush.colorPower = brush.colorPower + (brush.maxPower/4f) + (tileCount/5);
                brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
            }

            // Card y starts founding a new nation. The name field is cleared and the input panel
            // opened, and NewNation completes the card once the player confirms. No coroutine is
            // started here.
            if(drawnCard.cardName == StringTable.y())
            {
                isCreated = false;
                isSplitting = false;
                cardText.text = StringTable.bhb();
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                nextTurn = false;
            }
            
            // Cards v and w start a split. The nation currently selected is saved as splitNation
            // so NewNation can size the new nation's power from its tiles.
            if(drawnCard.cardName == StringTable.v())
                {
                isCreated = false;
                cardText.text = StringTable.bhc();
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                nextTurn = false;
                isSplitting = true;
                brush.splitNation = brush.selectedNation;
                }
                
            if(drawnCard.cardName == StringTable.w())
                {
                isCreated = false;
                cardText.text = StringTable.bhd();
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                nextTurn = false;
                isSplitting = true;
                brush.splitNation = brush.selectedNation;
                }

                // Uniting needs more than two kingdoms. When it can happen, isUniting blocks
                // further draws while the player selects nations and uses the unite button.
                // nextTurn is left true, but isUniting keeps Draw from acting.
                if(drawnCard.cardName == StringTable.x())
                {
                    if(tileMan.kingdomNames.Count > 2)
                    {
                    isUniting = true;
                    cardText.text = StringTable.bhe();
                    brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
                    brush.uniteButton.SetActive(true);
                    }
                    else
                    {
                    isSplitting = false;
                    cardText.text = StringTable.bgy();
                    brush.colorPower = brush.colorPower + brush.maxPower;
                    nextTurn = false;
                    brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
                    }
                }

                // Card z rerolls the leader, leader trait and terrain trait at pickedLeader in
                // place, so the lists keep their length and stay aligned with the kingdom lists.
                // pickedLeader must be a valid index, or the assignment throws.
                if(drawnCard.cardName == StringTable.z())
                {
                    cardText.text = StringTable.bhf();
                    tileMan.leaderNames[brush.pickedLeader] = leaderName[Random.Range(0, leaderName.Count)];
                    tileMan.leaderTraits[brush.pickedLeader] = leaderTrait[Random.Range(0, leaderTrait.Count)];
                    tileMan.terrainTraits[brush.pickedLeader] = terrainTrait[Random.Range(0, terrainTrait.Count)];
                    
                    // Selection restarts from nation 0 with SelectionRoutine. nextTurn is not
                    // cleared here, unlike in ApplyCardOutcomesBasic's z branch.
                    brush.selectedNation = 0;
                    brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
                }
                
            // Card ba hands control to PlaceCityRoutine. ApplyCardOutcomesBasic later reads
            // isBuilt to see whether a city has been placed.
            if(drawnCard.cardName == StringTable.ba())
            {
                cardText.text = StringTable.bhg();
                nextTurn = false;
                brush.currCoroutine = brush.StartCoroutine(brush.PlaceCityRoutine());
            }
        }
        }
    }

    /// <summary>
    /// Reapplies the ongoing effect of the card already in cardName without drawing or adding
    /// power, except the unite fallback, which adds maxPower again. For the paint cards, it resumes
    /// painting while colorPower is above 0 and otherwise switches to SelectionRoutine. The two
    /// tests are complementary, so one of them runs for any ordinary number. It does not stop
    /// currCoroutine before starting another.
    /// </summary>
    public void ApplyCardOutcomesBasic()
    {
        if(cardName == StringTable.s())
        {
            isSplitting = false;
            cardText.text = StringTable.bgy();
            if(brush.colorPower > 0f)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
            }
            if(brush.colorPower <= 0f)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
            }
        }

        if(cardName == StringTable.t())
        {
            isSplitting = false;
            cardText.text = StringTable.bgz();
            if(brush.colorPower > 0f)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
            }
            if(brush.colorPower <= 0f)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
            }
        }

        if(cardName == StringTable.u())
        {
            isSplitting = false;
            cardText.text = StringTable.bha();
            if(brush.colorPower > 0f)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
            }
            if(brush.colorPower <= 0f)
            {
                brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
            }
        }

        // For the create card, the result depends on whether NewNation has run yet: if not, the
        // empty input is shown again; if so, the input stays hidden and painting or selection
        // resumes.
        if(cardName == StringTable.y())
        {
            if(isCreated == false)
            {
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
            }
            else
            if(isCreated == true)
            {
                NewNationInput.gameObject.SetActive(false);
                brush.nationSelected = true;
                if(brush.colorPower > 0f)
                {
                    brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
                }
                if(brush.colorPower <= 0f)
                {
                    brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
                }
            }
            isSplitting = false;
            cardText.text = StringTable.bhb();
        }

        // Split cards keep isSplitting set so a pending NewNation takes the split branch.
        // splitNation is recorded only while the nation is not yet created, so a finished split
        // keeps its original parent.
        if(cardName == StringTable.v())
        {
            cardText.text = StringTable.bhc();
            isSplitting = true;
            if(isCreated == false)
            {
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                brush.splitNation = brush.selectedNation;
            }
            else
            if(isCreated == true)
            {
                NewNationInput.gameObject.SetActive(false);
                brush.nationSelected = true;
                if(brush.colorPower > 0f)
                {
                    // A finished split resumes PaintRoutine, matching what NewNation started for
                    // it, not TraitPaintRoutine.
                    brush.currCoroutine = brush.StartCoroutine(brush.PaintRoutine());
                }
                if(brush.colorPower <= 0f)
                {
                    brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
                }
            }
        }

        if(cardName == StringTable.w())
        {
            cardText.text = StringTable.bhd();
            isSplitting = true;
            if(isCreated == false)
            {
                inputName.text = null;
                NewNationInput.gameObject.SetActive(true);
                brush.splitNation = brush.selectedNation;
            }
            else
            if(isCreated == true)
            {
                NewNationInput.gameObject.SetActive(false);
                brush.nationSelected = true;
                if(brush.colorPower > 0f)
                {
                    brush.currCoroutine = brush.StartCoroutine(brush.PaintRoutine());
                }
                if(brush.colorPower <= 0f)
                {
                    brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
                }
            }
        }

        // Unite keeps the selection routine running. hasUnited decides whether the unite button is
        // offered again, so a unite already done this turn hides it.
        if(cardName == StringTable.x())
        {
            if(tileMan.kingdomNames.Count > 2)
            {
                isUniting = true;
                cardText.text = StringTable.bhe();
                brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
                if(hasUnited == false)
                {
                    brush.uniteButton.SetActive(true);
                }
                else
                {
                    brush.uniteButton.SetActive(false);
                }
            }
            else
            {
                isSplitting = false;
                cardText.text = StringTable.bgy();
                brush.colorPower = brush.colorPower + brush.maxPower;
                brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
            }
        }

        // After card z, selection is reset. Clearing nationSelected and nextTurn blocks Draw until
        // a nation is picked again, while Update keeps the z prompt text chosen for the unselected
        // state.
        if(cardName == StringTable.z())
        {
            brush.selectedNation = 0;
            nextTurn = false;
            brush.nationSelected = false;
            brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
        }

        // For the city card, isBuilt decides the outcome: once a city is placed, the turn is
        // released with nextTurn and selection resumes; otherwise placement restarts with
        // PlaceCityRoutine and the turn stays blocked.
        if(cardName == StringTable.ba())
        {
            if(isBuilt)
            {
                nextTurn = true;
                brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
            }
            if(!isBuilt)
            {
                cardText.text = StringTable.bhg();
                nextTurn = false;
                brush.currCoroutine = brush.StartCoroutine(brush.PlaceCityRoutine());
            }
        }
    }
}
